/*
 * A mutable 3D vector class with public fields, used by Mat3 and for mesh data. Because it is a
 * reference type, assignment shares one object; Clone and the static Normalize give independent
 * copies, and every operator returns a new vector. The vector-by-vector * and / work per
 * component, not as dot or cross products.
 */
using UnityEngine;

public class Vec3{

	// Coordination component of vector

	public float x;
	public float y;
	public float z;
	
	// Set vector - ( x,y,z )

	public static Vec3 Set( float ix,float iy,float iz ){

		Vec3 vec = new Vec3();

		vec.x = ix;
		vec.y = iy;
		vec.z = iz;

		return vec;
	}

	// Zero vector - ( 0,0,0 )

	public static Vec3 Zero(){

		Vec3 vec = new Vec3();

		vec.x = 0.0f;
		vec.y = 0.0f;
		vec.z = 0.0f;

		return vec;
	}

	// Clone
	
	public Vec3 Clone(){

		Vec3 result = new Vec3();

		result.x = x;
		result.y = y;
		result.z = z;
		
		return result;
	}

	// Normalize

	public void Normalize(){
		
		float size = Length();
		
		// A zero-length vector is left unchanged rather than divided by zero.
		if ( size != 0.0f ){
			x /= size;
			y /= size;
			z /= size;
		}
	}

	// Vector size
	
	public float Length(){
		
		return Mathf.Sqrt( x*x + y*y + z*z );
	}

	// Inner product

	public static float Dot( Vec3 v1,Vec3 v2 ){
		
		return ( v1.x*v2.x + v1.y*v2.y + v1.z*v2.z );
	}

	// Outer product
	
	public static Vec3 Cross( Vec3 v1,Vec3 v2 ){
		
		Vec3 result = new Vec3();
		
		// (1,0,0) × (0,1,0) gives (0,0,1), and swapping the arguments negates the result.
		result.x = v1.y*v2.z - v1.z*v2.y;
		result.y = v1.z*v2.x - v1.x*v2.z;
		result.z = v1.x*v2.y - v1.y*v2.x;
		
		return result;
	}

	// Normalize

	public static Vec3 Normalize( Vec3 v ){
		
		Vec3 result = v.Clone();
		result.Normalize();
		
		return result;
	}

	// Operation of vector

	public static Vec3 operator+( Vec3 left,Vec3 right ){
		
		Vec3 result = new Vec3();
		
		result.x = left.x + right.x;
		result.y = left.y + right.y;
		result.z = left.z + right.z;
		
		return result;
	}
	
	public static Vec3 operator-( Vec3 left,Vec3 right ){
		
		Vec3 result = new Vec3();
		
		result.x = left.x - right.x;
		result.y = left.y - right.y;
		result.z = left.z - right.z;
		
		return result;
	}

	public static Vec3 operator-( Vec3 right ){
		
		Vec3 result = new Vec3();
		
		result.x = -right.x;
		result.y = -right.y;
		result.z = -right.z;
		
		return result;
	}

	// Operation by

	public static Vec3 operator*( Vec3 left,float right ){
		
		Vec3 result = new Vec3();
		
		result.x = left.x * right;
		result.y = left.y * right;
		result.z = left.z * right;
		
		return result;
	}

	public static Vec3 operator*( float left,Vec3 right ){
		
		Vec3 result = new Vec3();
		
		result.x = left * right.x;
		result.y = left * right.y;
		result.z = left * right.z;
		
		return result;
	}

	public static Vec3 operator*( Vec3 left,Vec3 right ){
		
		Vec3 result = new Vec3();
		
		// Component-wise: (1,2,3) * (4,5,6) is (4,10,18).
		result.x = left.x * right.x;
		result.y = left.y * right.y;
		result.z = left.z * right.z;
		
		return result;
	}

	// Operation by

	public static Vec3 operator/( Vec3 left,float right ){
		
		Vec3 result = new Vec3();
		
		result.x = left.x / right;
		result.y = left.y / right;
		result.z = left.z / right;
		
		return result;
	}

	public static Vec3 operator/( Vec3 left,Vec3 right ){
		
		Vec3 result = new Vec3();
		
		// Also component-wise; a zero component in right gives an infinite or NaN component under
		// float rules.
		result.x = left.x / right.x;
		result.y = left.y / right.y;
		result.z = left.z / right.z;
		
		return result;
	}
}
