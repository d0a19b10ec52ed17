/*
 * A 3×3 matrix stored as three column vectors, built as identity, zero, axis rotations or a
 * look-at frame, then combined or applied to Vec3 values. Trans multiplies a vector by the matrix,
 * while TransRev and MultiRev use its transpose, which undoes a pure rotation. Multi(m1,m2) gives
 * a matrix that applies m1 first and then m2. Every method returns a new Mat3 or Vec3 and leaves
 * its arguments unchanged.
 */
using UnityEngine;

public class Mat3{

	// Column vector of the matrix
	public Vec3 vx = new Vec3();
	public Vec3 vy = new Vec3();
	public Vec3 vz = new Vec3();

	// Unit matrix
	public static Mat3 Unit(){

		Mat3 result = new Mat3();

		result.vx.x = 1.0f;
		result.vx.y = 0.0f;
		result.vx.z = 0.0f;
		result.vy.x = 0.0f;
		result.vy.y = 1.0f;
		result.vy.z = 0.0f;
		result.vz.x = 0.0f;
		result.vz.y = 0.0f;
		result.vz.z = 1.0f;
		
		return result;
	}

	// Zero matrix
	public static Mat3 Zero(){

		Mat3 result = new Mat3();

		result.vx.x = 0.0f;
		result.vx.y = 0.0f;
		result.vx.z = 0.0f;
		result.vy.x = 0.0f;
		result.vy.y = 0.0f;
		result.vy.z = 0.0f;
		result.vz.x = 0.0f;
		result.vz.y = 0.0f;
		result.vz.z = 0.0f;
		
		return result;
	}
	
	// Clone
	public Mat3 Clone(){
		
		Mat3 result = new Mat3();
		
		// Vec3.Clone copies each column, so later changes to the copy leave this matrix as it was.
		result.vx = vx.Clone();
		result.vy = vy.Clone();
		result.vz = vz.Clone();
		
		return result;
	}

	// R            ( := vx,vy,vz )

	// Matrix for X r       [Rad]

	//       | 1  0  0  |
	// Rx := | 0  c  s  |
	//       | 0 -s  c  |

	public static Mat3 RotateX( float k ){
		
		// Example: k = π/2 gives vy ≈ (0,0,1) and vz ≈ (0,-1,0), so Trans maps (0,1,0) to about
		// (0,0,1); the cosines come out near zero, not exactly zero.
		Mat3 result = new Mat3();
		
		result.vx.x = 1.0f;
		result.vx.y = 0.0f;
		result.vx.z = 0.0f;
		result.vy.x = 0.0f;
		result.vy.y = Mathf.Cos(k);
		result.vy.z = Mathf.Sin(k);
		result.vz.x = 0.0f;
		result.vz.y = -Mathf.Sin(k);
		result.vz.z = Mathf.Cos(k);
		
		return result;
	}
	
	// Matrix for Y r       [Rad]

	//       | c  0 -s  |
	// Ry := | 0  1  0  |
	//       | s  0  c  |

	public static Mat3 RotateY( float k ){
		
		Mat3 result = new Mat3();
		
		result.vx.x = Mathf.Cos(k);
		result.vx.y = 0.0f;
		result.vx.z = -Mathf.Sin(k);
		result.vy.x = 0.0f;
		result.vy.y = 1.0f;
		result.vy.z = 0.0f;
		result.vz.x = Mathf.Sin(k);
		result.vz.y = 0.0f;
		result.vz.z = Mathf.Cos(k);
		
		return result;
	}
	
	// Matrix for Z r       [Rad]
	
	//       | c -s  0  |
	// Rz := | s  c  0  |
	//       | 0  0  1  |

	public static Mat3 RotateZ( float k ){
		
		Mat3 result = new Mat3();
		
		result.vx.x = Mathf.Cos(k);
		result.vx.y = -Mathf.Sin(k);
		result.vx.z = 0.0f;
		result.vy.x = Mathf.Sin(k);
		result.vy.y = Mathf.Cos(k);
		result.vy.z = 0.0f;
		result.vz.x = 0.0f;
		result.vz.y = 0.0f;
		result.vz.z = 1.0f;
		
		return result;
	}
	
	// Multilication of matrix

	public static Mat3 Multi( Mat3 m1,Mat3 m2 ){

		// Each result column is m2 applied to the matching column of m1, for example result.vx =
		// m2.Trans(m1.vx), so result.Trans(v) equals m2.Trans(m1.Trans(v)).
		Mat3 result = new Mat3();
		
		result.vx.x = m1.vx.x*m2.vx.x + m1.vx.y*m2.vy.x + m1.vx.z*m2.vz.x;
		result.vx.y = m1.vx.x*m2.vx.y + m1.vx.y*m2.vy.y + m1.vx.z*m2.vz.y;
		result.vx.z = m1.vx.x*m2.vx.z + m1.vx.y*m2.vy.z + m1.vx.z*m2.vz.z;
		
		result.vy.x = m1.vy.x*m2.vx.x + m1.vy.y*m2.vy.x + m1.vy.z*m2.vz.x;
		result.vy.y = m1.vy.x*m2.vx.y + m1.vy.y*m2.vy.y + m1.vy.z*m2.vz.y;
		result.vy.z = m1.vy.x*m2.vx.z + m1.vy.y*m2.vy.z + m1.vy.z*m2.vz.z;
		
		result.vz.x = m1.vz.x*m2.vx.x + m1.vz.y*m2.vy.x + m1.vz.z*m2.vz.x;
		result.vz.y = m1.vz.x*m2.vx.y + m1.vz.y*m2.vy.y + m1.vz.z*m2.vz.y;
		result.vz.z = m1.vz.x*m2.vx.z + m1.vz.y*m2.vy.z + m1.vz.z*m2.vz.z;
		
		return result;
	}

	// Multilication of inversion matrix

	public static Mat3 MultiRev( Mat3 m1,Mat3 m2 ){
		
		// result.vx.y is the dot product of m1.vx and m2.vy; each result column is m2.TransRev of
		// the matching m1 column, so the product applies m1 and then the transpose of m2.
		Mat3 result = new Mat3();
		
		result.vx.x = m1.vx.x*m2.vx.x + m1.vx.y*m2.vx.y + m1.vx.z*m2.vx.z;
		result.vx.y = m1.vx.x*m2.vy.x + m1.vx.y*m2.vy.y + m1.vx.z*m2.vy.z;
		result.vx.z = m1.vx.x*m2.vz.x + m1.vx.y*m2.vz.y + m1.vx.z*m2.vz.z;
		
		result.vy.x = m1.vy.x*m2.vx.x + m1.vy.y*m2.vx.y + m1.vy.z*m2.vx.z;
		result.vy.y = m1.vy.x*m2.vy.x + m1.vy.y*m2.vy.y + m1.vy.z*m2.vy.z;
		result.vy.z = m1.vy.x*m2.vz.x + m1.vy.y*m2.vz.y + m1.vy.z*m2.vz.z;
		
		result.vz.x = m1.vz.x*m2.vx.x + m1.vz.y*m2.vx.y + m1.vz.z*m2.vx.z;
		result.vz.y = m1.vz.x*m2.vy.x + m1.vz.y*m2.vy.y + m1.vz.z*m2.vy.z;
		result.vz.z = m1.vz.x*m2.vz.x + m1.vz.y*m2.vz.y + m1.vz.z*m2.vz.z;
		
		return result;
	}

	// Multilication of matrix and vector

	public Vec3 Trans( Vec3 vec ){

		// Sums the columns weighted by the vector's components: (1,0,0) yields a copy of vx, and
		// (0,0,2) yields twice vz.
		Vec3 result = new Vec3();
		
		result.x = vec.x * vx.x + vec.y * vy.x + vec.z * vz.x;
		result.y = vec.x * vx.y + vec.y * vy.y + vec.z * vz.y;
		result.z = vec.x * vx.z + vec.y * vy.z + vec.z * vz.z;
		
		return result;
	}
	
	// Multilication of inversion matrix and vector

	public Vec3 TransRev( Vec3 vec ){

		// Each component is the dot product of the vector with one column; for orthonormal
		// columns, such as those from the Rotate methods, this reverses Trans.
		Vec3 result = new Vec3();
		
		result.x = vec.x * vx.x + vec.y * vx.y + vec.z * vx.z;
		result.y = vec.x * vy.x + vec.y * vy.y + vec.z * vy.z;
		result.z = vec.x * vz.x + vec.y * vz.y + vec.z * vz.z;
		
		return result;
	}

	// Matrix watching a position from a position

	public static Mat3 Lookat( Vec3 position,Vec3 target,Vec3 up ){

		Mat3 result = new Mat3();

		// With position at the origin, target (0,0,5) and up (0,1,0), the result is the unit
		// matrix. If target equals position, every column is zero; if up is parallel to the view
		// direction, vx and vy are zero, because Vec3.Normalize leaves a zero vector as it is.
		result.vz = Vec3.Normalize( target-position );
		result.vx = Vec3.Normalize( Vec3.Cross(up,result.vz) );
		result.vy = Vec3.Normalize( Vec3.Cross(result.vz,result.vx) );

		return result;
	}

	// Matrix watching a position from a position

	public static Mat3 Lookat( Vec3 position,Vec3 target ){

		// World +Y serves as the up direction.
		return Lookat( position,target,Vec3.Set(0.0f,1.0f,0.0f) );
	}

}
