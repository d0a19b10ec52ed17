/// <summary>
/// Holds a number split into a whole part i, wrapped modulo the shared Limit, and a fraction s,
/// plus two more values t and h. Set(3.25f, …) gives i = 3 and s = 0.25 before wrapping.
/// </summary>
public class Rv{

	public int i;
	public float s;
	public float t;
	public float h;

	static int Limit=1;

	public static void SetLimit( int lim ){
		Limit = lim;
	}
	public static int GetLimit(){
		return Limit;
	}

	public static Rv Zero(){
		Rv rv = new Rv();
		rv.i = 0;
		rv.s = 0.0f;
		rv.t = 0.0f;
		rv.h = 0.0f;
		return rv;
	}

	public static Rv Set( int si,float ss,float st,float sh ){
		Rv rv = new Rv();
		// C# % keeps the sign, so negative whole parts stay negative.
		rv.i = si % Limit;
		rv.s = ss;
		rv.t = st;
		rv.h = sh;
		return rv;
	}

	public static Rv Set( float ss,float st,float sh ){
		return Set(
			UnityEngine.Mathf.FloorToInt(ss),
			ss-UnityEngine.Mathf.Floor(ss),
			st,
			sh
		);
	}

	public float GetFs(){
		return i+s;
	}

	public void DivFs(){
		i %= Limit;
	}

	public Rv Clone(){
		Rv result = new Rv();
		result.i = i;
		result.s = s;
		result.t = t;
		result.h = h;
		return result;
	}
}
