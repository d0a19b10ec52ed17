/*
 * Static helpers over Unity's shared random state: fixed or clock-based seeding, and draws from 0
 * to 9999 or from 0 to 0.9999.
 */
using System;

public class Rand : UnityEngine.MonoBehaviour{

	//----

	public static void Reset(){
		UnityEngine.Random.seed = 0;
	}

	public static void Randomize(){
		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
	}

	public static int i() {
		return UnityEngine.Random.Range( 0,10000 );
	}

	public static float f() {
		return 0.0001f * UnityEngine.Random.Range( 0,10000 );
	}

	//----
}
