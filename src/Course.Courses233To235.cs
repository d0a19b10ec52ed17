/*
 * Defines three closed race courses by filling the shared Course fields for each one: control
 * points, angles, per-point road rows, widths, effects, gates and start data. The three methods
 * follow the same order. Each sets pnum and the Rv limit, enters points and angles and rescales
 * them, then adds one road row per index. It then runs the Define steps, builds and optimizes
 * effects, places buildings and gates, and derives the start, rival and basis values. Later steps
 * take earlier results as inputs, for example start_pos feeding CalcRivalPos, so the order of the
 * steps matters.
 */
using UnityEngine;

public partial class Course : MonoBehaviour {
	// CourseDef233
	void CourseDef233 () {
		// pnum counts the course's points, but pnum + 2 entries are written: indices 0 to 19 here
		// for pnum 18. The last two entries repeat the first two so the loop closes back on its
		// start.
		pnum = 18;
		// Rv.SetLimit gets this course's pnum before any Rv.Set call further down, such as
		// tspec_pos and the Rv passed to the spec Param.
		Rv.SetLimit( pnum );
		point[ 0] = Vec3.Set(  0.0f, 2.0f, -3.0f );
		point[ 1] = Vec3.Set(  3.0f, 2.0f, -5.0f );
		point[ 2] = Vec3.Set(  5.0f, 3.0f, -3.5f );
		point[ 3] = Vec3.Set(  3.0f, 3.0f, -2.0f );
		point[ 4] = Vec3.Set(  5.0f, 3.0f,  0.0f );
		point[ 5] = Vec3.Set(  3.5f, 2.0f,  2.0f );
		point[ 6] = Vec3.Set(  4.0f, 2.0f,  5.0f );
		point[ 7] = Vec3.Set(  7.5f, 4.0f,  3.5f );
		point[ 8] = Vec3.Set(  8.5f, 1.0f,  6.0f );
		point[ 9] = Vec3.Set(  7.0f, 1.0f,  7.0f );
		point[10] = Vec3.Set(  5.0f, 1.0f,  7.5f );
		point[11] = Vec3.Set(  2.0f, 3.0f,  8.0f );
		point[12] = Vec3.Set( -1.0f, 3.0f,  9.0f );
		point[13] = Vec3.Set( -3.0f, 2.0f,  6.5f );
		point[14] = Vec3.Set( -1.0f, 2.0f,  4.5f );
		point[15] = Vec3.Set( -1.0f, 0.0f,  2.5f );
		point[16] = Vec3.Set( -1.0f, 3.0f,  0.5f );
		point[17] = Vec3.Set( -2.0f, 2.0f, -2.0f );
		// point[18] and point[19] copy point[0] (0, 2, -3) and point[1] (3, 2, -5). When a
		// starting point is edited, its copy has to be edited to match.
		point[18] = Vec3.Set(  0.0f, 2.0f, -3.0f );
		point[19] = Vec3.Set(  3.0f, 2.0f, -5.0f );
		// These calls take NUM_POINT as the count, not pnum. The per-axis factors (160, 40, 160)
		// are passed first, then the uniform COURSE_SCALE, and AddVector with the height offset of
		// 10 runs only after both scalings.
		ScaleVector( point, Vec3.Set( 160.0f, 40.0f, 160.0f ), NUM_POINT );
		ScaleVector( point, Vec3.Set( COURSE_SCALE, COURSE_SCALE, COURSE_SCALE ), NUM_POINT );
		AddVector( point, Vec3.Set( 0.0f, 10.0f, 0.0f ), NUM_POINT );
		// CalcCenter and DefineSvec run after all point transforms, so DefineSvec receives the
		// final scaled and offset points.
		CalcCenter();
		DefineSvec( point, slpot, NUM_POINT );
		// Angles follow the same wraparound as the points: angk[18] equals angk[0] (0) and
		// angk[19] equals angk[1] (-20).
		angk[ 0] =    0.0f;
		angk[ 1] =  -20.0f;
		angk[ 2] =  -90.0f;
		angk[ 3] =   90.0f;
		angk[ 4] =  -90.0f;
		angk[ 5] =   40.0f;
		angk[ 6] =    0.0f;
		angk[ 7] = -150.0f;
		angk[ 8] =    0.0f;
		angk[ 9] =  -20.0f;
		angk[10] =  -10.0f;
		angk[11] =   50.0f;
		angk[12] = -120.0f;
		angk[13] =   20.0f;
		angk[14] =    0.0f;
		angk[15] =    0.0f;
		angk[16] =    0.0f;
		angk[17] =    0.0f;
		angk[18] =    0.0f;
		angk[19] =  -20.0f;
		// The table values are multiplied by the fixed factor and passed through AddAngle with a
		// zero offset. DefineSang then receives angk after both calls.
		ScaleAngle( angk, 0.017444445f, NUM_POINT );
		AddAngle( angk, 0.0f, NUM_POINT );
		DefineSang( angk, angs, NUM_POINT );
		// AutoCourseTexture runs before any InputType row is entered.
		AutoCourseTexture( pnum, texnum );
		// Each line enters the InputType and InputLand data for one index, from 0 to 19. Rows 18
		// and 19 repeat rows 0 and 1. In these tables only the R_RAIL and R_NONE rows pass zero
		// for both of the last two InputLand values.
		InputType( 0, Course.RoadType.R_WAL1 );  InputLand( 0, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 1, Course.RoadType.R_WAL1 );  InputLand( 1, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 2, Course.RoadType.R_WAL1 );  InputLand( 2, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 3, Course.RoadType.R_WAL1 );  InputLand( 3, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 4, Course.RoadType.R_WAL1 );  InputLand( 4, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 5, Course.RoadType.R_TUNN );  InputLand( 5, 25.0f, 25.0f, 0.0f, 0.0f, 0.5f, 0.5f );
		InputType( 6, Course.RoadType.R_TUNN );  InputLand( 6, 25.0f, 25.0f, 0.0f, 0.0f, 0.5f, 0.5f );
		InputType( 7, Course.RoadType.R_WAL2 );  InputLand( 7, 25.0f, 15.0f, 0.0f, 0.0f, 0.5f, 0.3f );
		InputType( 8, Course.RoadType.R_WAL2 );  InputLand( 8, 15.0f, 15.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 9, Course.RoadType.R_NONE );  InputLand( 9, 18.0f, 18.0f, 0.0f, 0.0f, 0.0f, 0.0f );
		InputType(10, Course.RoadType.R_WAL2 );  InputLand(10, 13.0f, 13.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(11, Course.RoadType.R_WAL2 );  InputLand(11, 13.0f, 13.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(12, Course.RoadType.R_WAL2 );  InputLand(12, 18.0f, 18.0f,-5.0f, 0.0f, 0.5f, 0.3f );
		InputType(13, Course.RoadType.R_WAL2 );  InputLand(13, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.0f );
		InputType(14, Course.RoadType.R_RAIL );  InputLand(14, 16.0f,  8.0f, 5.0f,35.0f, 0.0f, 0.0f );
		InputType(15, Course.RoadType.R_SIDE );  InputLand(15, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(16, Course.RoadType.R_SIDE );  InputLand(16, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(17, Course.RoadType.R_WAL1 );  InputLand(17, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(18, Course.RoadType.R_WAL1 );  InputLand(18, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(19, Course.RoadType.R_WAL1 );  InputLand(19, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		// width1 and width2 are scaled by the same factor, 1.28, after every row has been entered.
		ScaleWidth( width1, 1.28f, NUM_POINT );
		ScaleWidth( width2, 1.28f, NUM_POINT );
		// Every course runs these four Define calls in this same order, after the rows and width
		// scaling.
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();
		// The effect list is cleared before any Build. The float positions that follow rise in
		// order and stay below pnum (18).
		effect.Clear();
		// Each Build is followed at once by its Param call on the same line. Lev1 entries in this
		// file always pair with Effect.SpdVec.
		effect.Build( 5.7f , 0.6f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 6.2f , 0.6f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		// This is the only Lev2 entry in this course. As with every Lev2 entry in this file, it
		// takes Effect.JmpVec, scaled here by 1.2, instead of SpdVec.
		effect.Build( 8.95f, 1.0f, Effect.Position.Center, Effect.State.Lev2 );  effect.Param( 18, 80, Effect.JmpVec * 1.2f );
		effect.Build( 10.3f, 0.8f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 10.7f, 0.8f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 17.5f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 17.7f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		// Only this course builds a Spec effect. It is placed with an Rv position and a Vec3 size
		// instead of a float position and length.
		Rv   tspec_pos  = Rv.Set( 9, 0.25f, 0.0f, 16.0f );
		Vec3 tspec_size = Vec3.Set( 24.0f, 12.0f, 2.0f );
		effect.Build( tspec_pos, tspec_size, Effect.State.Spec );
		effect.Param( 120, 120, Rv.Set( 9.8f, 0.0f, 10.0f ), 0.4f );
		// Optimize runs once, after every Build and Param pair has been added.
		effect.Optimize( this );
		// No extra buildings are listed. The count is 0 and the two-slot position array is left as
		// created.
		int tbld_num = 0;
		float[] tbld_pos = new float[2];
		Auto_Build( DEFAULT_BLD , tbld_num , tbld_pos );
		// tgate_num must equal the length of both tgate_pos and tgate_type, since the three are read
		// as parallel lists.
		int tgate_num = 10;
		// The gate positions rise in order and stay below pnum (18). The type values used are 0, 1
		// and 2.
		float[] tgate_pos = {0.8f,1.6f,2.4f,3.5f,9.3f,9.8f,10.9f,11.5f,12.8f,17.2f};
		int[] tgate_type = {2,2,2,1,2,2,0,0,1,2};
		Auto_Gate( tgate_num , tgate_pos , tgate_type );
		//
		start_pos  = CalcStartPos( 50.0f );
		rival_top  = CalcRivalPos( start_pos  ,    0 );
		// CalcBasisTim takes two integers. In all three courses the first one is the larger.
		basis_tim  = CalcBasisTim( 4845,4067 );
	}
	// CourseDef234
	void CourseDef234 () {
		// With pnum 16, entries 0 to 17 are written, and point[16] and point[17] copy point[0] and
		// point[1].
		pnum = 16;
		Rv.SetLimit( pnum );
		point[ 0] = Vec3.Set(  3.0f, 0.0f,  0.0f );
		point[ 1] = Vec3.Set(  3.0f, 0.0f,  4.0f );
		point[ 2] = Vec3.Set(  4.0f, 5.0f,  6.5f );
		point[ 3] = Vec3.Set(  1.0f, 2.0f,  7.5f );
		point[ 4] = Vec3.Set( -2.0f, 3.0f,  5.5f );
		point[ 5] = Vec3.Set( -1.0f, 2.0f,  3.0f );
		point[ 6] = Vec3.Set( -3.5f, 0.0f,  2.0f );
		point[ 7] = Vec3.Set( -6.0f, 0.0f,  3.0f );
		point[ 8] = Vec3.Set( -7.5f, 0.0f,  1.0f );
		point[ 9] = Vec3.Set( -6.5f, 2.0f, -1.0f );
		point[10] = Vec3.Set( -5.5f, 4.0f, -3.0f );
		point[11] = Vec3.Set( -5.0f, 6.0f, -5.0f );
		point[12] = Vec3.Set( -2.0f, 3.0f, -6.0f );
		point[13] = Vec3.Set(  0.0f, 4.0f, -3.5f );
		point[14] = Vec3.Set(  5.0f, 2.0f, -4.0f );
		point[15] = Vec3.Set(  6.0f, 4.0f, -1.0f );
		point[16] = Vec3.Set(  3.0f, 0.0f,  0.0f );
		point[17] = Vec3.Set(  3.0f, 0.0f,  4.0f );
		// This course uses per-axis factors of (160, 50, 165) and a height offset of 40.
		ScaleVector( point, Vec3.Set( 160.0f, 50.0f, 165.0f ), NUM_POINT );
		ScaleVector( point, Vec3.Set( COURSE_SCALE, COURSE_SCALE, COURSE_SCALE ), NUM_POINT );
		AddVector( point, Vec3.Set( 0.0f, 40.0f, 0.0f ), NUM_POINT );
		CalcCenter();
		DefineSvec( point, slpot, NUM_POINT );
		// The wraparound copies here are angk[16] = angk[0] = 0 and angk[17] = angk[1] = 20.
		angk[ 0] =    0.0f;
		angk[ 1] =   20.0f;
		angk[ 2] = -150.0f;
		angk[ 3] =  -20.0f;
		angk[ 4] = -100.0f;
		angk[ 5] =   30.0f;
		angk[ 6] =   50.0f;
		angk[ 7] =  -90.0f;
		angk[ 8] =    0.0f;
		angk[ 9] =    0.0f;
		angk[10] =    0.0f;
		angk[11] =    0.0f;
		angk[12] =  -20.0f;
		angk[13] =   40.0f;
		angk[14] = -100.0f;
		angk[15] = -150.0f;
		angk[16] =    0.0f;
		angk[17] =   20.0f;
		ScaleAngle( angk, 0.017444445f, NUM_POINT );
		AddAngle( angk, 0.0f, NUM_POINT );
		DefineSang( angk, angs, NUM_POINT );
		AutoCourseTexture( pnum, texnum );
		// Rows 0 to 17 are entered, and rows 16 and 17 repeat rows 0 and 1.
		InputType( 0, Course.RoadType.R_WAL2 );  InputLand( 0, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 1, Course.RoadType.R_WAL1 );  InputLand( 1, 18.0f, 10.0f, 0.0f, 0.0f, 0.3f, 0.1f );
		InputType( 2, Course.RoadType.R_WAL1 );  InputLand( 2, 10.0f, 18.0f, 0.0f, 0.0f, 0.1f, 0.3f );
		InputType( 3, Course.RoadType.R_WAL2 );  InputLand( 3, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 4, Course.RoadType.R_WAL2 );  InputLand( 4, 18.0f, 10.0f, 0.0f, 5.0f, 0.3f, 0.1f );
		InputType( 5, Course.RoadType.R_WAL2 );  InputLand( 5, 18.0f, 10.0f, 0.0f, 5.0f, 0.3f, 0.1f );
		InputType( 6, Course.RoadType.R_WAL2 );  InputLand( 6, 18.0f, 12.0f, 0.0f, 0.0f, 0.3f, 0.2f );
		InputType( 7, Course.RoadType.R_WAL2 );  InputLand( 7, 12.0f,  6.0f, 0.0f, 5.0f, 0.2f, 0.1f );
		InputType( 8, Course.RoadType.R_WAL3 );  InputLand( 8, 18.0f, 12.0f, 0.0f, 0.0f, 0.4f, 0.4f );
		InputType( 9, Course.RoadType.R_WAL3 );  InputLand( 9, 12.0f,  8.0f, 0.0f, 0.0f, 0.4f, 0.4f );
		InputType(10, Course.RoadType.R_NONE );  InputLand(10, 18.0f, 18.0f, 0.0f, 0.0f, 0.0f, 0.0f );
		InputType(11, Course.RoadType.R_WAL2 );  InputLand(11, 18.0f, 12.0f, 0.0f, 0.0f, 0.4f, 0.3f );
		InputType(12, Course.RoadType.R_WAL2 );  InputLand(12, 18.0f, 18.0f,-8.0f, 0.0f, 0.5f, 0.5f );
		InputType(13, Course.RoadType.R_WAL2 );  InputLand(13, 18.0f, 18.0f, 0.0f, 5.0f, 0.5f, 0.5f );
		InputType(14, Course.RoadType.R_TUNN );  InputLand(14, 12.0f, 12.0f, 0.0f, 5.0f, 0.5f, 0.5f );
		InputType(15, Course.RoadType.R_WAL2 );  InputLand(15, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(16, Course.RoadType.R_WAL2 );  InputLand(16, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(17, Course.RoadType.R_WAL1 );  InputLand(17, 18.0f, 10.0f, 0.0f, 0.0f, 0.3f, 0.1f );
		ScaleWidth( width1, 1.28f, NUM_POINT );
		ScaleWidth( width2, 1.28f, NUM_POINT );
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();
		// Sixteen effect entries are built here. The single Lev2 entry at 9.95 uses JmpVec scaled
		// by 2.5.
		effect.Clear();
		effect.Build( 0.3f , 0.6f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 0.6f , 0.6f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 2.4f , 0.5f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 3.0f , 0.5f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 4.9f , 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 8.5f , 1.0f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 8.8f , 1.0f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 9.3f , 1.0f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 9.5f , 1.0f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 9.7f , 1.0f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 9.95f, 1.0f, Effect.Position.Center, Effect.State.Lev2 );  effect.Param( 18, 80, Effect.JmpVec * 2.5f );
		effect.Build( 12.5f, 0.5f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 12.9f, 0.5f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 13.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 14.6f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 14.9f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Optimize( this );
		int tbld_num = 0;
		float[] tbld_pos = new float[2];
		Auto_Build( DEFAULT_BLD , tbld_num , tbld_pos );
		int tgate_num = 10;
		// Ten gates, with positions rising in order below pnum (16). The type count matches
		// tgate_num.
		float[] tgate_pos = {2.8f,3.2f,3.7f,4.2f,5.5f,8.4f,8.9f,9.4f,9.9f,12.8f};
		int[] tgate_type = {0,0,0,0,1,2,2,2,2,1};
		Auto_Gate( tgate_num , tgate_pos , tgate_type );
		//
		start_pos  = CalcStartPos( 0.0f );
		rival_top  = CalcRivalPos( start_pos  ,    0 );
		basis_tim  = CalcBasisTim( 4775,4136 );
	}
	// CourseDef235
	void CourseDef235 () {
		// With pnum 23, entries 0 to 24 are written, and point[23] and point[24] copy point[0] (9,
		// 0, 12) and point[1] (2.5, 0, 10.5).
		pnum = 23;
		Rv.SetLimit( pnum );
		point[ 0] = Vec3.Set(   9.0f, 0.0f, 12.0f );
		point[ 1] = Vec3.Set(   2.5f, 0.0f, 10.5f );
		point[ 2] = Vec3.Set(  -4.0f, 0.0f,  9.0f );
		point[ 3] = Vec3.Set( -10.0f, 0.0f, 13.0f );
		point[ 4] = Vec3.Set( -12.0f, 2.0f,  8.0f );
		point[ 5] = Vec3.Set( -13.0f, 0.0f,  5.0f );
		point[ 6] = Vec3.Set( -14.0f, 0.0f,  2.0f );
		point[ 7] = Vec3.Set( -14.0f, 0.0f, -4.0f );
		point[ 8] = Vec3.Set(  -8.0f, 4.0f, -4.0f );
		point[ 9] = Vec3.Set(  -7.0f, 4.0f, -9.0f );
		point[10] = Vec3.Set(  -1.0f, 6.0f, -4.0f );
		point[11] = Vec3.Set(   4.0f, 2.0f, -8.0f );
		point[12] = Vec3.Set(  11.0f, 4.0f, -6.0f );
		point[13] = Vec3.Set(   8.0f, 5.0f,  0.0f );
		point[14] = Vec3.Set(   0.0f, 0.0f,  0.0f );
		point[15] = Vec3.Set(   0.0f, 3.0f,  8.0f );
		point[16] = Vec3.Set(   8.0f, 1.0f,  8.0f );
		point[17] = Vec3.Set(   8.0f, 5.0f,  0.0f );
		point[18] = Vec3.Set(   0.0f, 3.0f,  0.0f );
		point[19] = Vec3.Set(   0.0f, 4.0f,  8.0f );
		point[20] = Vec3.Set(   8.0f, 5.0f,  8.0f );
		point[21] = Vec3.Set(  13.0f, 0.0f,  4.0f );
		point[22] = Vec3.Set(  14.0f, 0.0f, 10.0f );
		point[23] = Vec3.Set(   9.0f, 0.0f, 12.0f );
		point[24] = Vec3.Set(   2.5f, 0.0f, 10.5f );
		// This course uses smaller per-axis factors of (85, 33, 85) and a height offset of 25.
		ScaleVector( point, Vec3.Set( 85.0f, 33.0f, 85.0f ), NUM_POINT );
		ScaleVector( point, Vec3.Set( COURSE_SCALE, COURSE_SCALE, COURSE_SCALE ), NUM_POINT );
		AddVector( point, Vec3.Set( 0.0f, 25.0f, 0.0f ), NUM_POINT );
		CalcCenter();
		DefineSvec( point, slpot, NUM_POINT );
		// The wraparound copies here are angk[23] = angk[0] = 0 and angk[24] = angk[1] = 10.
		angk[ 0] =    0.0f;
		angk[ 1] =   10.0f;
		angk[ 2] = -150.0f;
		angk[ 3] =    0.0f;
		angk[ 4] =    0.0f;
		angk[ 5] =   30.0f;
		angk[ 6] =  -40.0f;
		angk[ 7] =  -90.0f;
		angk[ 8] =   80.0f;
		angk[ 9] = -110.0f;
		angk[10] =    0.0f;
		angk[11] =    0.0f;
		angk[12] =    0.0f;
		angk[13] =   20.0f;
		angk[14] =   50.0f;
		angk[15] =    0.0f;
		angk[16] =    0.0f;
		angk[17] =   90.0f;
		angk[18] =  -70.0f;
		angk[19] =   40.0f;
		angk[20] =  -30.0f;
		angk[21] =    0.0f;
		angk[22] =  -90.0f;
		angk[23] =    0.0f;
		angk[24] =   10.0f;
		ScaleAngle( angk, 0.017444445f, NUM_POINT );
		AddAngle( angk, 0.0f, NUM_POINT );
		DefineSang( angk, angs, NUM_POINT );
		AutoCourseTexture( pnum, texnum );
		// Rows 0 to 24 are entered, and rows 23 and 24 repeat rows 0 and 1.
		InputType( 0, Course.RoadType.R_WAL2 );  InputLand( 0, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 1, Course.RoadType.R_WAL1 );  InputLand( 1, 18.0f, 12.0f, 0.0f, 0.0f, 0.3f, 0.2f );
		InputType( 2, Course.RoadType.R_TUNN );  InputLand( 2, 12.0f, 18.0f, 0.0f, 0.0f, 0.2f, 0.3f );
		InputType( 3, Course.RoadType.R_WAL1 );  InputLand( 3, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType( 4, Course.RoadType.R_RAIL );  InputLand( 4, 18.0f, 10.0f, 5.0f,15.0f, 0.0f, 0.0f );
		InputType( 5, Course.RoadType.R_RAIL );  InputLand( 5, 18.0f, 10.0f,-5.0f,10.0f, 0.0f, 0.0f );
		InputType( 6, Course.RoadType.R_WAL1 );  InputLand( 6, 18.0f, 18.0f, 0.0f, 0.0f, 0.2f, 0.2f );
		InputType( 7, Course.RoadType.R_WAL1 );  InputLand( 7, 18.0f, 22.0f, 0.0f, 0.0f, 0.2f, 0.4f );
		InputType( 8, Course.RoadType.R_WAL1 );  InputLand( 8, 22.0f, 15.0f, 0.0f, 0.0f, 0.4f, 0.3f );
		InputType( 9, Course.RoadType.R_RAIL );  InputLand( 9, 18.0f, 10.0f, 5.0f, 3.0f, 0.0f, 0.0f );
		InputType(10, Course.RoadType.R_WAL2 );  InputLand(10, 18.0f, 14.0f, 0.0f, 5.0f, 0.4f, 0.4f );
		InputType(11, Course.RoadType.R_WAL2 );  InputLand(11, 14.0f, 10.0f, 0.0f, 5.0f, 0.4f, 0.4f );
		InputType(12, Course.RoadType.R_WAL3 );  InputLand(12, 18.0f, 18.0f, 0.0f, 0.0f, 0.5f, 0.5f );
		// Rows appear in the order 12, 14, 15, 16, 13, 17, so index 13 is written after 14 to 16.
		// Each index from 0 to 24 is still set exactly once.
		InputType(14, Course.RoadType.R_TUNN );  InputLand(14, 12.0f, 12.0f,-3.0f, 8.0f, 0.5f, 0.5f );
		InputType(15, Course.RoadType.R_WAL2 );  InputLand(15, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(16, Course.RoadType.R_WAL2 );  InputLand(16, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(13, Course.RoadType.R_RAIL );  InputLand(13, 18.0f, 10.0f, 5.0f, 3.0f, 0.0f, 0.0f );
		InputType(17, Course.RoadType.R_TUNN );  InputLand(17, 12.0f, 12.0f,-5.0f, 8.0f, 0.3f, 0.3f );
		InputType(18, Course.RoadType.R_WAL2 );  InputLand(18, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(19, Course.RoadType.R_WAL2 );  InputLand(19, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(20, Course.RoadType.R_WAL2 );  InputLand(20, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(21, Course.RoadType.R_WAL2 );  InputLand(21, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(22, Course.RoadType.R_WAL2 );  InputLand(22, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(23, Course.RoadType.R_WAL2 );  InputLand(23, 18.0f, 18.0f, 0.0f, 0.0f, 0.3f, 0.3f );
		InputType(24, Course.RoadType.R_WAL1 );  InputLand(24, 18.0f, 12.0f, 0.0f, 0.0f, 0.3f, 0.2f );
		// The widths are scaled by the same factor as in the other courses, after all 25 rows have
		// been entered.
		ScaleWidth( width1, 1.28f, NUM_POINT );
		ScaleWidth( width2, 1.28f, NUM_POINT );
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();
		effect.Clear();
		// Nine entries are built. The two Lev2 entries, at 3.5 and 19.0, use JmpVec without
		// scaling, and every position stays below pnum (23).
		effect.Build( 0.4f , 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 0.9f , 0.5f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 1.4f , 0.5f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 3.5f , 0.5f, Effect.Position.Center, Effect.State.Lev2 );  effect.Param( 18, 80, Effect.JmpVec );
		effect.Build( 12.7f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 15.9f, 0.7f, Effect.Position.Center, Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 19.0f, 0.8f, Effect.Position.Center, Effect.State.Lev2 );  effect.Param( 18, 80, Effect.JmpVec );
		effect.Build( 21.1f, 0.4f, Effect.Position.Right , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 22.1f, 0.4f, Effect.Position.Left  , Effect.State.Lev1 );  effect.Param( 18, 80, Effect.SpdVec );
		effect.Optimize( this );
		int tbld_num = 0;
		float[] tbld_pos = new float[2];
		Auto_Build( DEFAULT_BLD , tbld_num , tbld_pos );
		// Fifteen gates, with positions rising from 0.6 to 22.3. tgate_pos and tgate_type each
		// hold 15 values to match tgate_num.
		int tgate_num = 15;
		float[] tgate_pos = {0.6f,1.2f,1.8f,3.6f,4.3f,5.0f,5.7f,7.5f,11.5f,12.3f,15.7f,16.3f,19.3f,21.8f,22.3f};
		int[] tgate_type = {2,2,2,2,2,2,2,1,1,2,0,0,2,2,2};
		Auto_Gate( tgate_num , tgate_pos , tgate_type );
		//
		start_pos  = CalcStartPos( -100.0f );
		rival_top  = CalcRivalPos( start_pos  ,    0 );
		basis_tim  = CalcBasisTim( 7608,6423 );
	}
}
