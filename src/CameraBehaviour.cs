using UnityEngine;

/// <summary>
/// The race camera. Each tick one of the camera methods sets where it stands (vec), what it looks
/// at, its up and roll; Process then moves the transform. Offsets are in a machine frame: vx
/// right, vy up, vz forward. A tick is 0.01 s.
/// </summary>
public class CameraBehaviour : MonoBehaviour {

	public Vec3 vec;		// where the camera stands
	private Vec3 tgt;		// what it looks at
	private Vec3 up;
	private float roll;		// [Rad]
	private float fov;		// vertical half-angle [Rad]
	private Mat3 smat;		// the machine's matrix as the camera follows it
	private bool handy;
	private int clock;
	private float prevh;	// the machine's height over the road last tick
	private float lift;		// rise of the chase view with that height
	private float dist;		// chase distance behind
	private float high;		// chase height above

	public void Init(){
		vec = Vec3.Zero();
		tgt = Vec3.Set(0, 0, 1);
		up = Vec3.Set(0, 1, 0);
		roll = 0;
		fov = 0.5f;
		smat = Mat3.Unit();
		handy = false;
		prevh = 0;
		lift = 0;
		dist = 4.5f;
		high = 1.5f;
	}

	public void ResetSmat(Mat3 mat){
		smat = mat.Clone();
	}

	/// <summary>
	/// Keeps machine_cam_0 of the old forward and machine_cam_1 of the old up, then squares the
	/// frame again.
	/// </summary>
	public void SetSmat(Mat3 mat, int type){
		float k0 = Param.machine_cam_0[type];
		float k1 = Param.machine_cam_1[type];
		Vec3 vz = Vec3.Normalize(smat.vz * k0 + mat.vz * (1 - k0));
		Vec3 vy = smat.vy * k1 + mat.vy * (1 - k1);
		smat.vz = vz;
		smat.vx = Vec3.Normalize(Vec3.Cross(vy, vz));
		smat.vy = Vec3.Cross(vz, smat.vx);
	}

	public void SetSmatP(Mat3 mat){
		smat = Mat3.Lookat(Vec3.Zero(), Vec3.Set(mat.vz.x, 0, mat.vz.z));
	}

	public void SetFov(float f){
		fov = f;
	}

	public void SetHandy(bool b){
		handy = b;
	}

	public void SetPrevH(float h){
		prevh = h;
	}

	public void LoopDollyParam(Rv rv, int settime){
		Loop(rv, settime, 4.5f);
	}

	// Further back in a turbo ring.
	public void LoopEffectParam(Rv rv, int settime){
		Loop(rv, settime, 6.5f);
	}

	public void LoopSpecParam(){
		lift *= 0.98f;
		Ease(5.5f, 1.5f + lift);
	}

	/// <summary>
	/// The lift follows 0.3 of the height over the road, quickly while rising and slowly while
	/// sinking; for 20 ticks after landing the camera dips by up to 0.3.
	/// </summary>
	private void Loop(Rv rv, int settime, float d){
		float h = Mathf.Max(rv.h, 0);
		lift += (0.3f * h - lift) * (h > prevh ? 0.1f : 0.02f);
		float dip = (settime < 20 && rv.h < 0.5f) ? 0.3f * Mathf.Sin(0.157f * settime) : 0;
		Ease(d, 1.5f + lift - dip);
	}

	private void Ease(float d, float h){
		dist += (d - dist) * 0.02f;
		high += (h - high) * 0.2f;
	}

	public void StartCameraDolly(Vec3 vec, Mat3 mat, Vec3 vk, Vec3 pk, float roll){
		Look(vec + smat.Trans(vk), vec + smat.Trans(pk), smat.vy, roll);
	}

	/// <summary>
	/// Eases over 100 ticks from the countdown's last pose to the chase view.
	/// </summary>
	public void StartCamera01(Vec3 vec, Mat3 mat, int time){
		float k = Anim.Curve2(Mathf.Min(time / 100f, 1));
		Vec3 vk = Vec3.Set(1.1f, 1.3f, -5);
		Vec3 pk = Vec3.Set(0, 0.8f, 0);
		Look(vec + smat.Trans(vk + k * (Vec3.Set(0, high, -dist) - vk)), vec + mat.Trans(pk + k * (Vec3.Set(0, 0.6f, 2) - pk)), smat.vy, 0);
	}

	public void SetCameraDolly(Vec3 vec, Mat3 mat){
		Look(vec + smat.Trans(Vec3.Set(0, high, -dist)), vec + mat.Trans(Vec3.Set(0, 0.6f, 2)), smat.vy, 0);
	}

	// Special ring paths: a is the angle round to the left from behind, h the height, r the distance.
	public void EffectCameraBackUp(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, 0, 0.3f, 4, dist, dist); }
	public void EffectCameraBackDown(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, 0, 4, 0.3f, dist, dist); }
	public void EffectCameraZoomL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 1.2f, 1.5f, 1.5f, 0.6f, 4 * dist, 1.5f); }
	public void EffectCameraZoomR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, -1.2f, -1.5f, 1.5f, 0.6f, 4 * dist, 1.5f); }
	public void EffectCameraRollingL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, 6.283f, high, high, dist, dist); }
	public void EffectCameraRollingR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, -6.283f, high, high, dist, dist); }
	public void EffectCameraHalfRollingL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, 3.142f, high, 1, dist, dist); }
	public void EffectCameraHalfRollingR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, -3.142f, high, 1, dist, dist); }
	public void EffectCameraLongL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 2, 1.2f, 2, 2, 5 * dist, 5 * dist); }
	public void EffectCameraLongR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, -2, -1.2f, 2, 2, 5 * dist, 5 * dist); }
	public void EffectCameraLongRollingL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, 6.283f, 3, 3, 3 * dist, 3 * dist); }
	public void EffectCameraLongRollingR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 0, -6.283f, 3, 3, 3 * dist, 3 * dist); }
	public void EffectCameraNeckL(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, 1.9f, 1.4f, 0.7f, 0.6f, 1.2f, 1); }
	public void EffectCameraNeckR(Vec3 vec, Mat3 mat, float ct){ Path(vec, ct, -1.9f, -1.4f, 0.7f, 0.6f, 1.2f, 1); }

	private void Path(Vec3 v, float ct, float a0, float a1, float h0, float h1, float r0, float r1){
		float k = Anim.Curve2(ct);
		Orbit(v, smat, a0 + (a1 - a0) * k, h0 + (h1 - h0) * k, r0 + (r1 - r0) * k);
	}

	// Looks at the machine from angle a, height h and distance r in frame m.
	private void Orbit(Vec3 v, Mat3 m, float a, float h, float r){
		Look(v + m.Trans(Vec3.Set(-r * Mathf.Sin(a), h, -r * Mathf.Cos(a))), v + m.Trans(Vec3.Set(0, 0.5f, 0)), m.vy, 0);
	}

	private void Look(Vec3 from, Vec3 to, Vec3 u, float r){
		vec = from;
		tgt = to;
		up = u;
		roll = r;
	}

	/// <summary>
	/// Stays put and turns to the machine, bringing up to the world's over 100 ticks.
	/// </summary>
	public void FallingCamera01(Vec3 vec, int time){
		float k = Mathf.Min(time / 100f, 1);
		Look(this.vec, tgt + (vec - tgt) * 0.2f, Vec3.Normalize(smat.vy * (1 - k) + Vec3.Set(0, k, 0)), 0);
	}

	public void FallingCamera02(Vec3 vec){
		Look(vec + Vec3.Set(8, 12, -8), vec, Vec3.Set(0, 1, 0), 0);
	}

	public void EventCamera(Vec3 vec, Mat3 mat, int time){
		Orbit(vec, mat, 0.003f * time, 2, 7);
	}

	public void CourseCamera(Vec3 vec, Vec3 vec2, Mat3 mat2, int time){
		Look(vec2, vec, mat2.vy, 0);
	}

	// From behind to the front over 300 ticks.
	public void GoalCamera(Vec3 vec, Mat3 mat, int time){
		Orbit(vec, smat, 3.142f * Anim.Curve2(Mathf.Min(time / 300f, 1)), 1.2f, 5);
	}

	public void Process(){
		clock++;
		Vec3 t = tgt;
		if (handy) {
			float s = 0.003f * (tgt - vec).Length();
			t += s * Vec3.Set(Mathf.Sin(0.021f * clock) + Mathf.Sin(0.053f * clock), Mathf.Sin(0.017f * clock) + Mathf.Sin(0.047f * clock), 0);
		}
		transform.position = new Vector3(vec.x, vec.y, vec.z);
		transform.rotation = Quaternion.LookRotation(new Vector3(t.x - vec.x, t.y - vec.y, t.z - vec.z), new Vector3(up.x, up.y, up.z))
			* Quaternion.AngleAxis(roll * Mathf.Rad2Deg, Vector3.forward);
		GetComponent<Camera>().fieldOfView = 2 * fov * Mathf.Rad2Deg;
	}
}
