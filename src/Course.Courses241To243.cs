/*
 * Builds three closed race tracks for the Course component, one method each, by filling shared
 * fields such as pnum, point, angk, the width arrays and effect. Each method runs the same order
 * of steps: it sets the point count, places the points and scales them, derives centre and slope
 * data, then sets and scales the angles. After that it assigns a road type and land values per
 * index, scales widths, and runs the Define* passes. Last it builds the effect list, buildings and
 * gates, and works out the start and rival positions and basis time. Later steps read what earlier
 * ones wrote, so the order of calls matters.
 */
using System.Xml.Serialization;
using UnityEngine;

public partial class Course : MonoBehaviour
{
	// コース 07/08/14
	private void CourseDef241()
	{
		// pnum is 19 here and Rv.SetLimit gets the same count; points 0 to 18 are distinct, and
		// the arrays are filled up to index pnum + 1 = 20.
		pnum = 19;
		Rv.SetLimit(pnum);

		point[0] = Vec3.Set(10f, 2f, -5f);
		point[1] = Vec3.Set(8f, 2.5f, -1f);
		// 03 10/31
		point[2] = Vec3.Set(6f, 1f, 2.5f);
		point[3] = Vec3.Set(9f, 1f, 3.5f);
		point[4] = Vec3.Set(7f, 1f, 6f);
		point[5] = Vec3.Set(4f, 2f, 5f);
		point[6] = Vec3.Set(0f, 3f, 6f);
		point[7] = Vec3.Set(-1f, 2f, 3.5f);
		// 04 10/31
		point[8] = Vec3.Set(0f, 2f, 2f);
		point[9] = Vec3.Set(-2f, 4.5f, -2f);
		point[10] = Vec3.Set(-6f, 3.5f, 2.5f);
		point[11] = Vec3.Set(-8f, 3.5f, -2f);
		// 05 10/31
		point[12] = Vec3.Set(-3.5f, 4f, -1f);
		point[13] = Vec3.Set(-0.5f, 3f, -2.5f);
		point[14] = Vec3.Set(2f, 3f, 0.5f);
		point[15] = Vec3.Set(3.5f, 3f, 0f);
		point[16] = Vec3.Set(4.5f, 2f, -2.5f);
		point[17] = Vec3.Set(6f, 3f, -5.5f);
		point[18] = Vec3.Set(7f, 0f, -9f);

		// Indices 19 and 20 are exact copies of points 0 and 1, so the last two entries equal the
		// first two; editing point[0] or point[1] means editing these copies to match.
		point[19] = Vec3.Set(10f, 2f, -5f);
		point[20] = Vec3.Set(8f, 2.5f, -1f);

		// The per-axis scale comes first, then the uniform COURSE_SCALE, then a y lift. Example:
		// point[0] (10, 2, -5) times (158, 20, -158) gives (1580, 40, 790) before COURSE_SCALE.
		// The negative z factor mirrors every z value, and the +10 added on the next line is not
		// multiplied by COURSE_SCALE because it comes after.
		ScaleVector(point, Vec3.Set(158f, 20f, -158f), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 10f, 0f), NUM_POINT);

		// CalcCenter and DefineSvec run only after all three transforms, so they work from the
		// final positions rather than the raw values typed above.
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);

		angk[0] = 0f;
		angk[1] = -20f;
		// 03
		angk[2] = 50f;
		angk[3] = -120f;
		angk[4] = -90f;
		angk[5] = 60f;
		angk[6] = -100f;
		angk[7] = 0f;
		// 04
		angk[8] = 60f;
		angk[9] = 180f;
		angk[10] = -50f;
		angk[11] = -50f;
		// 05
		angk[12] = -170f;
		angk[13] = -190f;
		angk[14] = -300f;
		angk[15] = -400f;
		angk[16] = -310f;
		angk[17] = -400f;
		angk[18] = -480f;
		// angk[19] and angk[20] are angk[0] and angk[1] minus 360, one full turn further on. This
		// keeps the run continuous, since the values before them go down to -480.
		angk[19] = -360f;
		angk[20] = -380f;

		// This course scales by a negative factor, unlike the other two, so every angle flips
		// sign. angk[1] = -20 becomes 0.3488889, and angk[9] = 180 becomes -3.1400001.
		ScaleAngle(angk, -0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang( angk, angs, NUM_POINT );

		// One InputType and one InputLand call follow for each index from 0 to 20, including the
		// two repeated indices. In most neighbouring calls, the second number of one equals the
		// first number of the next: index 5 ends at 8 and index 6 starts at 8.
		AutoCourseTexture( pnum, texnum );
		InputType( 0, RoadType.R_WAL1 );
		InputLand( 0, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 1, RoadType.R_WAL2 );
		InputLand( 1, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 2, RoadType.R_WAL1 );
		InputLand( 2, 18, 12, 0, 0, 0.3f, 0.3f);
		InputType( 3, RoadType.R_WAL1 );
		InputLand( 3, 12, 18, 0, 0, 0.3f, 0.3f);
		InputType( 4, RoadType.R_WAL2 );
		InputLand( 4, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 5, RoadType.R_WAL2 );
		InputLand( 5, 18, 8, 0, 0, 0.3f, 0.0f);
		InputType( 6, RoadType.R_NONE );
		InputLand( 6, 8, 18, 0, 0, 0, 0 );
		InputType( 7, RoadType.R_WAL1 );
		InputLand( 7, 18, 15, 0, 0, 0.2f, 0.2f);
		InputType( 8, RoadType.R_WAL2 );
		InputLand( 8, 15, 15, 0, 0, 0.2f, 0.2f);
		InputType( 9, RoadType.R_WAL2 );
		InputLand( 9, 15, 22, 0, 0, 0.2f, 0.4f);
		InputType( 10, RoadType.R_WAL2 );
		InputLand(10, 22, 15, 0, 5, 0.4f, 0.2f);
        InputType(11, RoadType.R_WAL2);
        InputLand(11, 18, 18, 0, 0, 0.5f, 0.5f);
        InputType(12, RoadType.R_TUNN);
        InputLand(12, 18, 18, 0, 0, 0.5f, 0.5f);
        InputType(13, RoadType.R_WAL2);
        InputLand(13, 18, 18, 0, 0, 0.5f, 0.5f);
        InputType(14, RoadType.R_WAL2);
        InputLand(14, 18, 10, 0, 8, 0.5f, 0.3f);
        InputType(15, RoadType.R_WAL1);
        InputLand(15, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(16, RoadType.R_WAL2);
        InputLand(16, 18, 10, 0, 0, 0.3f, 0.3f);
        InputType(17, RoadType.R_FLAT);
        InputLand(17, 10, 10, 0, 0, 0.3f, 0.3f);
        InputType(18, RoadType.R_WAL1);
        InputLand(18, 10, 18, 0, 0, 0.3f, 0.3f);
        InputType(19, RoadType.R_WAL1);
        InputLand(19, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(20, RoadType.R_WAL2);
        InputLand(20, 18, 18, 0, 0, 0.3f, 0.3f);

        // Both width arrays get the same factor across NUM_POINT entries, so a stored width of 18
        // becomes 23.04 and 12 becomes 15.36.
        ScaleWidth(width1, 1.28f, NUM_POINT);
        ScaleWidth(width2, 1.28f, NUM_POINT);

        // These four passes come after points, angles, road types and widths are all set, so each
        // one reads the finished course data.
        DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// Clear empties the list before this course's entries are added. Each Build is followed by
		// its own Param, and the two calls must stay paired. In these courses every Lev2 entry
		// gets JmpVec and every Lev1 entry gets SpdVec.
		effect.Clear();
		effect.Build( 0.3f, 0.4f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 0.3f, 0.4f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 0.4f, 0.3f, Effect.Position.Center, Effect.State.Lev2 );
		effect.Param( 18, 80, Effect.JmpVec );
        effect.Build(0.8f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 3.5f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 4.5f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 5.95f, 1f, Effect.Position.Center, Effect.State.Lev2 );
		effect.Param( 18, 80, Effect.JmpVec );
		effect.Build( 8.6f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 9.9f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 10.95f, 0.6f, Effect.Position.Center, Effect.State.Lev2 );
		effect.Param( 18, 80, Effect.JmpVec );
		effect.Build( 11.4f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		// From 15.3 to 16.5 the side alternates Right, Left, Right, Left, Right, one step every
		// 0.3. Over the same stretch the second value shrinks by 0.05 each time, from 0.65 to
		// 0.45.
		effect.Build( 15.3f, 0.65f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 15.6f, 0.6f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 15.9f, 0.55f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 16.2f, 0.5f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 16.5f, 0.45f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build(17.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param( 18, 80, Effect.SpdVec );
		// The last entry uses the other Build overload, which takes an Rv position, a Vec3 size
		// and State.Spec. Its Param takes two numbers, a second Rv and a float instead of a vector
		// kind.
		Rv at = Rv.Set( 6, 0.15f, 0, 10 );
		Vec3 size = Vec3.Set( 25, 10, 2 );
		effect.Build( at, size, Effect.State.Spec );
		effect.Param( 150, 150, Rv.Set( 6.7f, 0.5f, 30 ), 0.5f );

		// Optimize runs once, after the whole list is built, and is handed this Course instance.
		effect.Optimize(this);

		// NB is 0, so Auto_Build gets a count of zero along with a two-slot blpos array left at
		// its default zeros.
		int NB = 0;
		float[] blpos = new float[2];
		Auto_Build( DEFAULT_BLD, NB, blpos );
		int NE = 9;
		// The gate positions and gate kinds are read in pairs, so espos and evtype must each have
		// NE entries.
		float[] espos = { 4.1f, 4.5f, 4.9f, 9.0f, 9.5f, 10f, 15.4f, 16.2f, 18.3f };	int[] evtype = { 2, 2, 2, 0, 0, 0, 1, 1, 1 };
		// The gate positions here rise steadily from 4.1 to 18.3, with the gate kinds in runs of
		// three: 2, then 0, then 1.
		Auto_Gate( NE, espos, evtype );

		// start_pos must be computed first because CalcRivalPos takes it as input; basis_tim comes
		// from two fixed integers, 6645 and 5656 here.
		start_pos = CalcStartPos( -50 );
		rival_top = CalcRivalPos( start_pos, 0 );
		basis_tim = CalcBasisTim( 6645, 5656 );
	}

	/// <summary>
	/// Follows the same order of steps as CourseDef241, with its own points, angles, road types,
	/// effects and gates.
	/// </summary>
	private void CourseDef242()
	{
		pnum = 19;
		Rv.SetLimit(pnum);

		point[0] = Vec3.Set(-2f, 0, -7f);
		point[1] = Vec3.Set(0, 2f, -2f);
		// 03
		point[2] = Vec3.Set(4f, 3f, 2f);
		point[3] = Vec3.Set(8f, 0, -2f);
		point[4] = Vec3.Set(12f, 5f, 2f);
		point[5] = Vec3.Set(16f, 2f, -2f);
		point[6] = Vec3.Set(20f, 0, -2f);
		point[7] = Vec3.Set(20f, 1f, 2f);
		// 04
		point[8] = Vec3.Set(16f, 4f, 2f);
		point[9] = Vec3.Set(12f, 1f, -2f);
		point[10] = Vec3.Set(8f, 6f, 2f);
		point[11] = Vec3.Set(4f, 4f, -2f);
		// 05
		point[12] = Vec3.Set(0, 4f, 2f);
		point[13] = Vec3.Set(2f, 5f, 7f);
		point[14] = Vec3.Set(-4f, 2f, 9f);
		point[15] = Vec3.Set(-6f, 3f, 6f);
		point[16] = Vec3.Set(-11f, 1f, 4f);
		point[17] = Vec3.Set(-8f, 0, 0f);
		point[18] = Vec3.Set(-9f, 2f, -5f);

		// Again indices 19 and 20 copy points 0 and 1 and must be kept equal to them.
		point[19] = Vec3.Set(-2f, 0, -7f);
		point[20] = Vec3.Set(0, 2f, -2f);

		// Example: point[0] (-2, 0, -7) times (110, 60, 110) gives (-220, 0, -770). The z factor
		// is positive here, so nothing is mirrored, and the y lift after COURSE_SCALE is 5.
		ScaleVector(point, Vec3.Set(110f, 60f, 110f), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 5f, 0f), NUM_POINT);
        
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);

		angk[0] = 0f;
		angk[1] = 20f;
		// 03
		angk[2] = 110f;
		angk[3] = -120f;
		angk[4] = 90f;
		angk[5] = -40f;
		angk[6] = 60f;
		angk[7] = -90f;
		// 04
		angk[8] = -40f;
		angk[9] = 50f;
		angk[10] = -60f;
		angk[11] = 70f;
		// 05
		angk[12] = 0f;
		angk[13] = -40f;
		angk[14] = -60f;
		angk[15] = 110f;
		angk[16] = -80f;
		angk[17] = 80f;
		angk[18] = -60f;

		// Unlike CourseDef241, the repeated angles equal angk[0] and angk[1] directly, with no 360
		// offset.
		angk[19] = 0f;
		angk[20] = 20f;

		// The positive factor keeps each sign: angk[2] = 110 becomes about 1.9188889, and angk[3]
		// = -120 becomes about -2.0933333.
		ScaleAngle(angk, 0.0174444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		AutoCourseTexture(pnum, texnum);
		InputType( 0, RoadType.R_WAL2 );
		InputLand( 0, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 1, RoadType.R_WAL1 );
		InputLand( 1, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 2, RoadType.R_WAL1 );
		InputLand( 2, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 3, RoadType.R_WAL2 );
		InputLand( 3, 18, 12, 0, 3, 0.3f, 0.3f);
		InputType( 4, RoadType.R_TUNN );
		InputLand( 4, 18, 10, 0, 2, 0.3f, 0.2f);
		InputType( 5, RoadType.R_WAL2 );
		InputLand( 5, 18, 10, 0, 2, 0.3f, 0.2f);
		InputType( 6, RoadType.R_TUNN );
		InputLand( 6, 18, 10, 0, 2, 0.3f, 0.2f);
		InputType( 7, RoadType.R_WAL2 );
		InputLand( 7, 18, 12, -5, 0, 0.3f, 0.3f);
		InputType( 8, RoadType.R_WAL2 );
		InputLand( 8, 12, 12, 0, 0, 0.3f, 0.3f);
		InputType( 9, RoadType.R_WAL2 );
		InputLand( 9, 12, 18, 0, 0, 0.3f, 0.3f);
		// Indices 10 and 11 are R_RAIL and have both trailing float values set to zero, where the
		// wall segments around them use 0.3 and 0.5.
		InputType( 10, RoadType.R_RAIL );
		InputLand( 10, 18, 15, 5, 10, 0, 0);
		InputType( 11, RoadType.R_RAIL );
		InputLand( 11, 15, 12, 0, 5, 0, 0);
        InputType(12, RoadType.R_WAL3);
        InputLand(12, 18, 18, -5, 0, 0.5f, 0.5f);
        InputType(13, RoadType.R_WAL3);
        InputLand(13, 18, 18, 0, 0, 0.5f, 0.5f);
        InputType(14, RoadType.R_WAL3);
        InputLand(14, 18, 12, 0, 2, 0.5f, 0.4f);
        InputType(15, RoadType.R_WAL2);
        InputLand(15, 18, 10, -2, 0, 0.3f, 0.3f);
        InputType(16, RoadType.R_WAL2);
        InputLand(16, 10, 10, 0, 0, 0.3f, 0.3f);
        InputType(17, RoadType.R_WAL2);
        InputLand(17, 10, 10, 0, 0, 0.3f, 0.3f);
        InputType(18, RoadType.R_WAL2);
        InputLand(18, 10, 18, 0, 0, 0.3f, 0.3f);
        InputType(19, RoadType.R_WAL2);
        InputLand(19, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(20, RoadType.R_WAL1);
        InputLand(20, 18, 18, 0, 0, 0.3f, 0.3f);

        ScaleWidth(width1, 1.28f, NUM_POINT);
        ScaleWidth(width2, 1.28f, NUM_POINT);

        DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// Every entry in this course is Lev1 with SpdVec; there are no JmpVec entries and no Spec
		// entry.
		effect.Clear();
		effect.Build( 0.4f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 0.6f, 0.3f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
        effect.Build(0.8f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 2.7f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 4.4f, 0.5f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 6.4f, 0.5f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 7.7f, 0.6f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 13.4f, 0.8f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 16.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 17.8f, 0.8f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );

		effect.Optimize(this);

		int NB = 0;
		float[] blpos = new float[2];
		Auto_Build( DEFAULT_BLD, NB, blpos );
		int NE = 11;
		// The gate positions are not sorted; 12.7 comes after 16.3. Each entry pairs only with the
		// evtype value at the same index.
		float[] espos = { 4.2f, 4.5f, 4.8f, 9.3f, 9.8f, 10.3f, 13.2f, 15.6f, 16.3f, 12.7f, 17.8f };	int[] evtype = { 2, 2, 2, 2, 2, 2, 0, 0, 0, 0, 1 };
		// The eleven kinds are six 2s, four 0s and one 1, matched by index to espos.
		Auto_Gate( NE, espos, evtype );

		start_pos = CalcStartPos( -50 );
		rival_top = CalcRivalPos( start_pos, 0 );
		// Same start and rival calls as CourseDef241; only the two basis-time integers differ.
		basis_tim = CalcBasisTim( 6630, 5523 );
	}

	private void CourseDef243()
	{
		// pnum is 18 here, one fewer than the other two courses, so the filled indices run from 0
		// to 19.
		pnum = 18;
		Rv.SetLimit(pnum);

		point[0] = Vec3.Set(2f, 0, -1f);
		point[1] = Vec3.Set(8f, 0, 0f);
		// 03
		point[2] = Vec3.Set(12f, 0, -4f);
		point[3] = Vec3.Set(16f, 0, 3f);
		point[4] = Vec3.Set(10f, 0, 5f);
		point[5] = Vec3.Set(12f, 0, 9f);
		point[6] = Vec3.Set(12f, 0, 14f);
		point[7] = Vec3.Set(6f, 2f, 14f);
		// 04
		point[8] = Vec3.Set(6f, 4f, 9f);
		point[9] = Vec3.Set(0f, 1f, 6f);
		point[10] = Vec3.Set(0f, 6f, 12f);
		point[11] = Vec3.Set(-6f, 2f, 14f);
		// 05
		point[12] = Vec3.Set(-13f, 4f, 14f);
		point[13] = Vec3.Set(-13f, 1f, 8f);
		point[14] = Vec3.Set(-6f, 0, 8f);
		point[15] = Vec3.Set(-6f, 0, 1f);
		point[16] = Vec3.Set(-9f, 2f, -7f);
		point[17] = Vec3.Set(-1f, 5f, -7f);

		// Indices 18 and 19 copy points 0 and 1, giving pnum + 2 entries in all.
		point[18] = Vec3.Set(2f, 0, -1f);
		point[19] = Vec3.Set(8f, 0, 0f);

		// Example: point[0] (2, 0, -1) times (85, 20, 85) gives (170, 0, -85); the y lift applied
		// after COURSE_SCALE is 25.
		ScaleVector(point, Vec3.Set(85f, 20f, 85f), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 25f, 0f), NUM_POINT);
        
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);

		angk[0] = 0f;
		angk[1] = 20f;
		// 03
		angk[2] = -150f;
		angk[3] = -20f;
		angk[4] = 70f;
		angk[5] = -20f;
		angk[6] = 0f;
		angk[7] = -90f;
		// 04
		angk[8] = 90f;
		angk[9] = 50f;
		angk[10] = -10f;
		angk[11] = 10f;
		// 05
		angk[12] = -10f;
		angk[13] = 20f;
		angk[14] = 50f;
		angk[15] = 0f;
		angk[16] = -40f;
		angk[17] = 30f;

		angk[18] = 0f;
		angk[19] = 20f;

		// Same positive factor as CourseDef242: angk[2] = -150 becomes about -2.6166667.
		ScaleAngle(angk, 0.0174444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		AutoCourseTexture(pnum, texnum);
		InputType( 0, RoadType.R_WAL2 );
		InputLand( 0, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 1, RoadType.R_WAL1 );
		InputLand( 1, 18, 10, 0, 0, 0.3f, 0.1f);
		InputType( 2, RoadType.R_WAL1 );
		InputLand( 2, 10, 18, 0, 0, 0.1f, 0.3f);
		InputType( 3, RoadType.R_WAL1 );
		InputLand( 3, 18, 18, 0, 0, 0.3f, 0.3f);
		InputType( 4, RoadType.R_TUNN );
		InputLand( 4, 18, 12, 0, 5, 0.3f, 0.3f);
		InputType( 5, RoadType.R_WAL2 );
		// Indices 5 to 7 are wall segments whose last two values are zero.
		InputLand( 5, 18, 18, 0, 0, 0.0f, 0);
		InputType( 6, RoadType.R_WAL2 );
		InputLand( 6, 18, 15, 0, 0, 0, 0);
		InputType( 7, RoadType.R_WAL2 );
		InputLand( 7, 15, 15, 0, 0, 0, 0);
        InputType(8, RoadType.R_WAL3);
        InputLand(8, 24, 18, -3, 0, 0.5f, 0.5f);
        InputType(9, RoadType.R_WAL3);
        InputLand(9, 18, 12, 0, 3, 0.5f, 0.5f);
        InputType(10, RoadType.R_WAL3);
        // Index 10 is the only call in these three courses with negative trailing floats (-0.3,
        // -0.3), and it also has -10 as its third integer.
        InputLand(10, 18, 8, -10, 0, -0.3f, -0.3f);
        InputType(11, RoadType.R_WAL2);
        InputLand(11, 18, 18, 0, 0, 0.4f, 0.4f);
        InputType(12, RoadType.R_WAL2);
        InputLand(12, 18, 18, -5, 0, 0.5f, 0.5f);
        InputType(13, RoadType.R_TUNN);
        InputLand(13, 18, 18, 0, 0, 0.5f, 0.5f);
        InputType(14, RoadType.R_RAIL);
        InputLand(14, 15, 15, 5, 10, 0, 0);
        InputType(15, RoadType.R_WAL2);
        InputLand(15, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(16, RoadType.R_WAL2);
        InputLand(16, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(17, RoadType.R_WAL2);
        InputLand(17, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(18, RoadType.R_WAL2);
        InputLand(18, 18, 18, 0, 0, 0.3f, 0.3f);
        InputType(19, RoadType.R_WAL1);
        InputLand(19, 18, 18, 0, 0, 0.3f, 0.1f);

        ScaleWidth(width1, 1.28f, NUM_POINT);
        ScaleWidth(width2, 1.28f, NUM_POINT);

        DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// Three centre entries at 10.4, 10.6 and 10.8 sit close together, and their second value
		// drops from 0.7 to 0.5 to 0.3. The last of the three is Lev2 with JmpVec.
		effect.Clear();
		effect.Build( 0.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 2.0f, 0.7f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 4.4f, 0.7f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 7.8f, 0.7f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 10.4f, 0.7f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 10.6f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 10.8f, 0.3f, Effect.Position.Center, Effect.State.Lev2 );
		effect.Param( 18, 80, Effect.JmpVec );
		effect.Build( 12.9f, 0.5f, Effect.Position.Center, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 16.2f, 0.7f, Effect.Position.Left, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );
		effect.Build( 17.2f, 0.7f, Effect.Position.Right, Effect.State.Lev1 );
		effect.Param( 18, 80, Effect.SpdVec );

		effect.Optimize(this);

		int NB = 0;
		float[] blpos = new float[2];
		Auto_Build( DEFAULT_BLD, NB, blpos );
		// Ten gates here; kind 1 appears at both 6.2 and 12.2, with the 2s grouped between them.
		int NE = 10;
		// Each gate uses the gate kind at the same index in evtype, so the two arrays must be the
		// same length NE.
		float[] espos = { 6.2f, 9.0f, 9.5f, 10f, 10.5f, 12.2f, 15.2f, 15.8f, 16.4f, 17.0f };	int[] evtype = { 1, 2, 2, 2, 2, 1, 0, 0, 0, 0 };
		Auto_Gate( NE, espos, evtype );

		start_pos = CalcStartPos( -50 );
		rival_top = CalcRivalPos( start_pos, 0 );
		// Each course passes its own pair of integers to CalcBasisTim; these are 5768 and 4909.
		basis_tim = CalcBasisTim( 5768, 4909 );
	}
}
