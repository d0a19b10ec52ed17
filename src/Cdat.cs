/*
 * Holds a position and a direction sign, with a helper that mirrors them horizontally.
 */
using UnityEngine;

public class Cdat{
	public const float RIGHT = 1f;
	public const float LEFT = -1f;
	public float x;
	public float y;
	public float dir;

	public static Cdat Set( float xk, float yk, float dirk ) {
		var a = new Cdat();
		a.x = xk;
		a.y = yk;
		a.dir = dirk;
		return a;
	}

	/// <summary>
	/// Returns a new instance with x and dir negated and y kept, so (2, 3, RIGHT) becomes (-2, 3,
	/// LEFT).
	/// </summary>
	public Cdat Reverse() {
		var a = new Cdat();
		a.x = -x;
		a.y = y;
		a.dir = -dir;
		return a;
	}
	
}
