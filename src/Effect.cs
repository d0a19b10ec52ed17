using UnityEngine;

/// <summary>
/// The rings of one course. Info rings lie on the road, Box rings stand at a place over it; a
/// machine passing through one is pushed (turbo, jump) or carried (special).
/// </summary>
public class Effect{

	public enum State { None, Lev1, Lev2, Spec }
	public enum Position { Left, Center, Right }
	public enum Type { Info, Box }

	// Push per tick in the machine's frame, added while the ring's tim lasts
	public static Vec3 SpdVec = Vec3.Set( 0.0f, 0.0f, 0.05f );
	public static Vec3 JmpVec = Vec3.Set( 0.0f, 0.04f, 0.03f );

	// Ring animation lengths in ticks, which the courses pass as anitim
	public const int SpdTimeAnim = 80;
	public const int JmpTimeAnim = 80;
	public const int SpcTimeAnim = 180;

	const int MAX = 64;
	// Half height and half depth of an Info ring's box
	const float INFO_HEIGHT = 5.0f;
	const float INFO_DEPTH = 2.0f;

	public int num;
	public Type[] type = new Type[MAX];
	public State[] tp = new State[MAX];
	public Rv[] rv = new Rv[MAX];
	public Vec3[] vec = new Vec3[MAX];
	public Mat3[] mat = new Mat3[MAX];
	/// <summary>
	/// Half extents in the ring's frame. An Info ring holds its half-width in t until Optimize.
	/// </summary>
	public Vec3[] siz = new Vec3[MAX];
	public int[] tim = new int[MAX];
	public int[] anitim = new int[MAX];
	public Vec3[] sv = new Vec3[MAX];
	public Rv[] rvf = new Rv[MAX];
	public float[] drv = new float[MAX];

	public void Clear(){
		num = 0;
	}

	/// <summary>
	/// An Info ring on the road at Fs position, size its half-width in t, centred or against an
	/// edge: Left at t = -1 + size, Right at t = 1 - size.
	/// </summary>
	public void Build( float position,float size,Position pos,State st ){
		float t = 0.0f;
		if ( pos == Position.Left ) t = size - 1.0f;
		if ( pos == Position.Right ) t = 1.0f - size;
		Add( Type.Info, Rv.Set( position,t,0.0f ), Vec3.Set( size,INFO_HEIGHT,INFO_DEPTH ), st );
	}

	public void Build( Rv at,Vec3 size,State st ){
		Add( Type.Box, at, size, st );
	}

	void Add( Type ty,Rv at,Vec3 size,State st ){
		type[num] = ty;
		tp[num] = st;
		rv[num] = at;
		siz[num] = size;
		num++;
	}

	public void Param( int itim,int ianitim,Vec3 isv ){
		tim[num-1] = itim;
		anitim[num-1] = ianitim;
		sv[num-1] = isv;
	}

	/// <summary>
	/// A special ring carries the machine to rvf over tim ticks, heading drv further on.
	/// </summary>
	public void Param( int itim,int ianitim,Rv irvf,float idrv ){
		tim[num-1] = itim;
		anitim[num-1] = ianitim;
		rvf[num-1] = irvf;
		drv[num-1] = idrv;
	}

	/// <summary>
	/// Places every ring on the finished track; run once after the last Build.
	/// </summary>
	public void Optimize( Course course ){
		for ( int i=0;i<num;i++ ){
			vec[i] = course.GetPointB( rv[i] );
			if ( type[i] == Type.Info ){
				mat[i] = course.GetMatrixB( rv[i] );
				siz[i].x *= course.GetWide( rv[i].i,rv[i].s );
			} else {
				mat[i] = course.GetMatrix( rv[i] );
			}
		}
	}

	/// <summary>
	/// The ring a machine at rv and vec is inside, or -1. Only rings within one segment along the
	/// course count, so a ring where the track passes over or under itself is not taken.
	/// </summary>
	public int Check( Rv at,Vec3 v ){
		int lim = Rv.GetLimit();
		for ( int i=0;i<num;i++ ){
			float d = Mathf.Abs( at.GetFs() - rv[i].GetFs() );
			if ( Mathf.Min( d,lim-d ) > 1.0f ) continue;
			Vec3 u = mat[i].TransRev( v - vec[i] );
			if ( Mathf.Abs(u.x) < siz[i].x && Mathf.Abs(u.y) < siz[i].y && Mathf.Abs(u.z) < siz[i].z ) return i;
		}
		return -1;
	}
}
