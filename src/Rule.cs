/// <summary>
/// Sets up a race with a random profile for each rival, then answers per-frame queries from it.
/// directGame seeds from the clock and jitters the shared advance and speed values in opposite
/// directions. When there are rivals, it also gives each one a random type, a starting position and
/// a three-segment acceleration profile, which rivalAccel reads against the progress recorded by
/// directRival.
/// </summary>
public class Rule : UnityEngine.MonoBehaviour{
	
	static int playerType;
	static int rivalNumber;
	static int[] type;
	static float[] position;

	static float speed    = 0.950f;
	static float advance  = 0.050f;
	static float playerProgress;

	static float[] t1;
	static float[] t2;
	static float[] v1;
	static float[] v2;

	public static void directGame( int iType,int iNumber ){

		Rand.Randomize();

		playerType = iType ;
		rivalNumber = iNumber ;

		advance    = 0.046f;
		speed      = 0.946f;

		advance -= 0.002f * Rand.f();
		speed -= 0.002f * Rand.f();

		float temp = 0.01f * Rand.f() - 0.005f;
		advance += temp;
		speed -= temp;

		// With no rivals, the arrays and playerProgress keep their earlier contents.
		if ( rivalNumber == 0 ) return;

		type = new int[rivalNumber];
		position = new float[rivalNumber];

		for ( int iR=0 ; iR<rivalNumber ; iR++ ){
			type[iR] = Rand.i() % 10;
		}

		for ( int iR=0 ; iR<rivalNumber ; iR++ ){
			// Rivals spread evenly from the front: with four rivals the bases are 1, 0.75, 0.5 and
			// 0.25, before a jitter of ±0.025.
			position[iR] = 1.0f - (float)iR / rivalNumber ;
			position[iR] += 0.05f * Rand.f()-0.025f;

			if ( position[iR] > 1.0f ) position[iR] = 1.0f;
			if ( position[iR] < 0.0f ) position[iR] = 0.0f;
		}

		playerProgress = 0.0f;

		t1 = new float[rivalNumber];
		t2 = new float[rivalNumber];
		v1 = new float[rivalNumber];
		v2 = new float[rivalNumber];

		for ( int iR=0 ; iR<rivalNumber ; iR++ ){
			
			// Example before the sign and mirror steps: h = 0.2 and v1 = 0.02 give v2 = 0.005, t1
			// = 0.1 and t2 = 0.225. Mirroring maps the breakpoints to 1 − t2 and 1 − t1, keeping 0
			// < t1 < t2 < 1.
			float h  = 0.1f + 0.4f*Rand.f();
			v1[iR] = 0.01f + 0.015f*Rand.f();
			v2[iR] = v1[iR] * h/(1.0f-h);
			t1[iR] = 0.5f * h;
			t2[iR] = t1[iR] * (v2[iR]/v1[iR]);

			if ( Rand.i()%2 == 0 ){ v1[iR] = -v1[iR]; }
			else { v2[iR] = -v2[iR]; }

			t2[iR] = t2[iR]+h;

			if ( Rand.i()%2 == 0 ){
				float temp2 = v1[iR];
				v1[iR] = v2[iR];
				v2[iR] = temp2;
				temp2 = t1[iR];
				t1[iR] = -(t2[iR]-0.5f)+0.5f;
				t2[iR] = -(temp2-0.5f)+0.5f;
			}

		}

	}
	
	public static float rivalAdvance(){
		
		return advance;
	}
	
	public static float rivalSpeed(){
		
		return speed;
	}
	
	public static float machineBasis(){
		
		// 0 for type 0 and 1 for type 9.
		return ( Param.machine_accel[playerType] - Param.machine_accel[0] )
			 / ( Param.machine_accel[9] - Param.machine_accel[0] );
	}

	public static int rivalType( int index ){
		
		return type[index];
	}
	
	public static float rivalPosition( int index ){
		
		return position[index];
	}

	public static void directRival( float iProgress ){

		playerProgress = iProgress ;

		if ( playerProgress < 0.0f ) playerProgress = 0.0f ;
		if ( playerProgress > 1.0f ) playerProgress = 1.0f ;
	}

	public static float rivalAccel( int index ){

		float v1 = Rule.v1[index];
		float v2 = Rule.v2[index];
		float t1 = Rule.t1[index];
		float t2 = Rule.t2[index];

		float rate = 0.0f;

		// The rate rises linearly from 0 to v1 at t1, moves to v2 by t2, and returns to 0 at
		// progress 1; the result scales the player's machine acceleration by 1 + rate.
		if ( playerProgress < t1 ){
			float phase = playerProgress / t1;
			rate = v1 * phase;
		} else
		if ( playerProgress < t2 ){
			float phase = ( playerProgress - t1 ) / ( t2 - t1 );
			rate = ( v2 - v1 ) * phase + v1;
		} else {
			float phase = ( playerProgress - t2 ) / ( 1.0f - t2 );
			rate = -v2 * phase + v2;
		}

		return ( Param.machine_accel[playerType] * ( 1.0f + rate ) );
	}
}
