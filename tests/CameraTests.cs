/*
 * Checks that the chase camera, after Init, ResetSmat and SetCameraDolly, stands more than 3 units
 * behind and above the machine and faces it, and that the half-roll effect moves the camera from
 * behind (argument 0) to ahead (argument 1).
 */
using UnityEngine;
using Xunit;

public class CameraTests {

	[Fact]
	public void ChaseStandsBehindAndAboveLookingAtTheMachineAndEffectsMove() {
		GameObject go = new GameObject("camera");
		go.AddComponent<Camera>();
		CameraBehaviour cam = go.AddComponent<CameraBehaviour>();
		// Heading turned 0.7 rad about the world's up: forward is mat.vz, up is mat.vy.
		Mat3 mat = Mat3.RotateY(0.7f);
		Vec3 vec = Vec3.Set(10, 5, 20);
		Vector3 m = new Vector3(10, 5, 20), fwd = new Vector3(mat.vz.x, 0, mat.vz.z);
		cam.Init();
		cam.ResetSmat(mat);
		cam.SetCameraDolly(vec, mat);
		cam.Process();
		Vector3 d = go.transform.position - m;
		Assert.True(Vector3.Dot(d, fwd) < -3);
		Assert.True(d.y > 0.5f);
		Assert.True(Vector3.Dot(go.transform.forward, (m - go.transform.position).normalized) > 0.95f);

		cam.EffectCameraHalfRollingL(vec, mat, 0);
		Assert.True(Vector3.Dot(Pos(cam) - m, fwd) < -3);
		cam.EffectCameraHalfRollingL(vec, mat, 1);
		Assert.True(Vector3.Dot(Pos(cam) - m, fwd) > 3);
	}

	/// <summary>
	/// Reads cam.vec, where the effect put the camera, rather than the transform.
	/// </summary>
	static Vector3 Pos(CameraBehaviour cam) {
		return new Vector3(cam.vec.x, cam.vec.y, cam.vec.z);
	}
}
