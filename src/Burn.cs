/*
 * A burn effect that grows and fades in two phases over 2.4 seconds, then hides itself. Start(vec,
 * mat) resets and shows it, and Update animates it each frame. Each frame its position is moved
 * from the burn point toward a camera shared by all instances, which SetCamera sets.
 */
using UnityEngine;

public class Burn : MonoBehaviour {

	private static CameraBehaviour camobj;

	private float time;
	private Vec3 pos;

	private Renderer renderer;

	public static void SetCamera(CameraBehaviour _camobj){
		camobj = _camobj;
	}

	void Start () {
		gameObject.SetActive (false);
		renderer = gameObject.GetComponent<Renderer>();
	}
	
	void Update () {
		// The first 0.8 s scales it up to 8 while brightness falls from 0.65. The second phase
		// restarts at scale 0, grows to 12 and fades again.
		if (time < 0.8f) {
			float k = time/0.8f;
			transform.localScale = new Vector3 (8 * k, 1, 8 * k);
			Vec3 v = BurnVec ();
			transform.position = new Vector3(v.x,v.y,v.z);
			float c = 0.65f * (1 - k);
			renderer.material.color = new Color(c,c,c,c);
			renderer.material.SetColor("_TintColor",new Color(c,c,c,0.5f));
		}
		else if (time < 2.4f) {
			float k = (time - 0.8f)/1.6f;
			transform.localScale = new Vector3 (12 * k, 1, 12 * k);
			Vec3 v = BurnVec ();
			transform.position = new Vector3 (v.x, v.y, v.z);
			float c = 0.65f * (1 - k);
			renderer.material.color = new Color(c,c,c,c);
			renderer.material.SetColor("_TintColor",new Color(c,c,c,0.5f));
		}
		else {
			gameObject.SetActive (false);
		}

		
		time += Time.deltaTime;
	}

	public void Start(Vec3 vec, Mat3 mat){
		time = 0;
		transform.localScale = Vector3.zero;

		pos = vec;
		Vec3 v = BurnVec();
		transform.position = new Vector3(v.x,v.y,v.z);
		transform.localRotation = Quaternion.LookRotation (new Vector3(mat.vz.x, mat.vz.y, mat.vz.z), new Vector3(mat.vy.x, mat.vy.y, mat.vy.z));

		gameObject.SetActive (true);
	}

	private Vec3 BurnVec(){
		Vec3 camvec = camobj.vec;
		Vec3 dir = camvec - pos;
		float dist = dir.Length ();
		// The offset toward the camera is 0 within 2 units, dist−2 up to 10 units, and 8 beyond
		// that. For example, at dist 5 the effect moves 3 units toward the camera.
		float k = 8;
		if (dist < 2) {
			k = 0;
		} else if (dist < 10) {
			k = dist - 2;
		}
		return pos + k * dir / dist;
	}
}
