/*
 * Builds six courses for the partial Course class from hard-coded tables and writes the results
 * into the shared per-point arrays. Each builder method follows the same order: set pnum and Rv's
 * limit, fill point from the position tables with a one-step index shift, pass the points through
 * scale and offset calls, fill angk, and assign textures, guard types and land widths. It then
 * runs the Define steps, rebuilds the effect list, adds items and gates, and finally derives
 * start_pos, rival_top and basis_tim. The builders are reached through the course_num switches in
 * CourseDef11 and CourseDef12.
 */
using UnityEngine;

// コースクラス
public partial class Course : MonoBehaviour
{
	// コース１１５【Bondar】
	private void CourseDef115()
	{
		// シンボル定義
		int NS = 15;
		
		// 相対位置
		float[] pos_x = new float[] {-3f, -1f, 1f, 3f, 5f, 3f, 5f, 3f, 1f, 0f, -2f, -4f, -5f, -4f, -6f};
		// Every table, including typ, must hold exactly NS entries. All indexing below is modulo
		// NS, so extra entries are ignored and a short table throws IndexOutOfRangeException.
		float[] pos_y = new float[] {2f, 0f, 2f, 1f, 3f, 2f, 0f, 1f, 1f, 3f, 0.5f, 2f, 2f, 1f, 2f};
		float[] pos_z = new float[] {-3f, -3f, -2f, -3f, -1f, 1f, 3f, 4f, 3f, 5f, 4f, 4f, 2f, 0f, -2f};
		float[] theta = new float[] {0f, 1f, -2f, 0f, 0f, 1f, 5f, 1f, 2f, 4f, -1f, 0f, 1f, -3f, -1f};

		// 障害物
		int[] typ = new int[] {4, 4, 4, 4, 4, 0, 0, 0, 4, 4, 4, 4, 4, 4, 4};
		
		// pnum stores the real control-point count for the rest of Course. Rv.SetLimit gets the
		// same count before any Rv.Set call later in the method.
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			// Points run one step behind the tables and wrap, giving NS + 2 entries. With NS = 15,
			// point[0] takes entry 14, point[1] takes entry 0, point[15] takes entry 14 again and
			// point[16] takes entry 0. Indices reach NS + 1, so NS + 2 must not exceed NUM_POINT
			// (72).
			point[i].x = pos_x[(i + NS - 1) % NS] * 2100f;
			// point[0] uses pos_y[14] = 2, so before any scaling y = 2 * 900 + 100 = 1900.
			point[i].y = pos_y[(i + NS - 1) % NS] * 900f + 100f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 2100f;
		}
		// The scale and offset calls cover all NUM_POINT slots, not only the NS + 2 filled ones.
		// CLASSIC_SCALE (0.075) is handed in first and COURSE_SCALE (0.75) second.
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		// CalcCenter and DefineSvec come only after every scale and offset call, so they follow
		// the final point values. DefineSvec is given point and slpot together.
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			// Angles use the same one-step shift as the points, times -10. point[2] takes theta[1]
			// = 1 and gets -10.
			angk[i] = -10f * theta[(i + NS - 1) % NS];
		}
		// ClassicAngle is given NS, while ScaleAngle, AddAngle and DefineSang span all NUM_POINT
		// slots. ScaleAngle receives the factor 0.017444445 and AddAngle receives 0.
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{320f, 320f, 320f, 320f, 320f, 320f, 200f, 200f, 320f, 320f, 320f, 320f, 320f, 320f, 320f};
		// Each entry has two widths. The 200 entries are staggered: wid1 at 6 and 7, wid2 at 5 and
		// 6.
		float[] wid2 = new float[]{320f, 320f, 320f, 320f, 320f, 200f, 200f, 320f, 320f, 320f, 320f, 320f, 320f, 320f, 320f};
		// These zero-filled locals hide the fields height1 and height2 inside this method, so
		// every land height passed below is zero.
		float[] height1 = new float[NS];
		float[] height2 = new float[NS];
		for(int i = 0; i < NS + 2; i++)
		{
			// Types and land values use i % NS with no shift, so typ[k] and the widths at k go
			// with point k, which holds position entry k - 1. Iterations NS and NS + 1 reuse
			// entries 0 and 1. CLASSIC_WIDTH turns 320 into 22.4 and 200 into 14.
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		// Width scaling with a factor of 1 runs over all NUM_POINT slots after the per-point input
		// loop.
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);
		
		// サブルーチンを実行する
		DefineLength();
		// The Define steps run only once points, angles, types and widths are all in place,
		// starting with DefineLength.
		DefineFallLimit();
		DefineDiv();
		DefineTexture();
		
		// 効果を生成する
		effect.Clear();
		// The effect list is emptied before rebuilding, and every Build is followed by its Param
		// call. Lev1 entries take SpdVec and Lev2 entries take JmpVec throughout, at positions 0.5
		// to 13.5 on this 15-point course.
		effect.Build(0.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.5f, 0.4f, Effect.Position.Right, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Build(2.5f, 0.4f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(3.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		effect.Build(4.5f, 0.4f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		
		effect.Build(5.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(6.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		effect.Build(7.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// No effect is built between 7.5 and 10.5.
		effect.Build(10.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(11.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(12.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(13.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		// Optimize is called once, after the last Build and Param pair, and receives this Course.
		effect.Optimize(this);
		
		// アイテムを生成する
		int NB = 00;
		// NB is 0, so Auto_Build gets a count of 0, DEFAULT_BLD (0x60) and a two-element array of
		// zeros.
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 2;
		// espos and evtype must each hold NE entries, paired by index: a type-2 gate at 4.2 and a
		// type-1 gate at 10.8.
		float[] espos = new float[]{4.2f, 10.8f};
		int[] evtype = new int[]{2, 1};
		// ClassicGate gets the evtype array before Auto_Gate, and both receive the same array
		// object, so any change ClassicGate makes is what Auto_Gate sees.
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		// rival_top is derived from start_pos, so CalcStartPos has to run first. basis_tim comes
		// last, from CalcBasisTim(0, 0).
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}

	// コース１１６【ONE-2nd】
	private void CourseDef116()
	{
		// シンボル定義
		int NS = 13;
		
		// 相対位置
		float[] pos_x = new float[] {2f, -3f, -7f, -9f, -7f, -5f, -3f, -1f, 1f, 3f, 5f, 7f, 5f};
		// NS is 13, so each table needs 13 entries. pos_y spans 10 to 40, and sitch adds a second
		// height term below.
		float[] pos_y = new float[] {40f, 10f, 30f, 15f, 10f, 10f, 10f, 10f, 10f, 10f, 10f, 20f, 10f};
		float[] pos_z = new float[] {-1f, -1f, -3f, 0f, 2f, 2f, 2f, 2f, 2f, 2f, 3f, 1f, -2f};
		// Here sitch alternates 0 and 1 and feeds only the y coordinate, while theta feeds the
		// angles.
		float[] sitch = new float[] {0f, 1f, 0f, 1f, 0f, 1f, 0f, 1f, 0f, 1f, 0f, 1f, 0f};
		float[] theta = new float[] {0f, 0f, -20f, 10f, 60f, -20f, 0f, 20f, 0f, -20f, 60f, -30f, 20f};

		// 障害物
		int[] typ = new int[] {5, 0, 5, 0, 0, 0, 0, 0, 0, 0, 0, 5, 5};
		
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			point[i].x = pos_x[(i + NS - 1) % NS] * 1400f;
			// y = pos_y * 150 - 1000 * sitch + 1050. point[1] takes entry 0 (pos_y 40, sitch 0)
			// and gets 7050. point[2] takes entry 1 (pos_y 10, sitch 1) and gets 1500 - 1000 +
			// 1050 = 1550.
			point[i].y = pos_y[(i + NS - 1) % NS] * 150f + sitch[(i + NS - 1) % NS] * -1000f + 1050f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 1400f;
		}
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			// theta is copied with a factor of 1. point[5] takes theta[(5 + 12) % 13] = theta[4] =
			// 60.
			angk[i] = theta[(i + NS - 1) % NS];
		}
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f};
		// Every width is 300, which is 21 after CLASSIC_WIDTH, so the land width never changes
		// along this course.
		float[] wid2 = new float[]{300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f, 300f};
		float[] height1 = new float[NS];
		float[] height2 = new float[NS];
		for(int i = 0; i < NS + 2; i++)
		{
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);

		// サブルーチンを実行する
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// 効果を生成する
		effect.Clear();
		// This first effect is 0.8 wide, where the other effects on this course are 0.4.
		effect.Build(0.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.5f, 0.4f, Effect.Position.Right, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		// No effect is built between 1.5 and 4.5.
		effect.Build(4.5f, 0.4f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		effect.Build(5.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(6.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(7.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(8.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		effect.Build(9.5f, 0.4f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		// The last three Lev1 effects move off Center, to Left and then twice Right.
		effect.Build(10.5f, 0.4f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(11.5f, 0.4f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(12.5f, 0.4f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Optimize(this);
	
		// アイテムを生成する
		int NB = 00;
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 1;
		// One type-2 gate sits at 2.3.
		float[] espos = new float[]{2.3f};
		int[] evtype = new int[]{2};
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}

	// コース１２１【AirCity】
	private void CourseDef121()
	{
		// シンボル定義
		int NS = 8;
		
		// 相対位置
		float[] pos_x = new float[] {-3f, -7f, -7f, -4f, 1f, 5f, 8f, 2f};
		// pos_y reaches 20 at entry 6. With the 200 multiplier and 200 offset that entry gives y =
		// 4200 before scaling.
		float[] pos_y = new float[] {10f, 10f, 2f, 3f, 14f, 10f, 20f, 6f};
		float[] pos_z = new float[] {-3f, 1f, 4f, 2.5f, 1f, 3f, -1f, -3f};
		// The angle loop multiplies by -1, so these negative values become positive. point[0]
		// takes theta[7] = -50 and gets 50.
		float[] theta = new float[] {0f, -20f, -40f, -20f, 0f, -20f, -40f, -50f};

		// 障害物
		int[] typ = new int[] {0, 0, 0, 6, 3, 3, 0, 1};
		
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			point[i].x = pos_x[(i + NS - 1) % NS] * 1600f;
			point[i].y = pos_y[(i + NS - 1) % NS] * 200f + 200f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 1600f;
		}
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			angk[i] = -1f * theta[(i + NS - 1) % NS];
		}
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{320f, 320f, 320f, 320f, 320f, 320f, 320f, 320f};
		float[] wid2 = new float[]{320f, 320f, 320f, 320f, 320f, 320f, 320f, 320f};
		float[] height1 = new float[NS];
		float[] height2 = new float[NS];
		for(int i = 0; i < NS + 2; i++)	
		{
			// typ here includes 6, 3 and 1, and each value goes through ClassicGuard before
			// InputType.
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);
		
		// サブルーチンを実行する
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();
		
		// 効果を生成する
		effect.Clear();
		// Several effects lie less than one unit apart (1.1, 1.5, 1.8 and 7.2, 7.6), and widths
		// vary from 0.4 to 0.6.
		effect.Build(0.5f, 0.6f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.1f, 0.5f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		effect.Build(1.8f, 0.4f, Effect.Position.Left, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		effect.Build(4.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(5.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(6.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		effect.Build(7.2f, 0.5f, Effect.Position.Right, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Build(7.6f, 0.5f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// The Spec effect is built last although its position 2.95 precedes most entries, so the
		// calls are not in position order when Optimize runs. Its Param form takes 160, 160, an
		// Rv.Set(3.75, 0, 20) value and 0.5 instead of a vector constant.
		effect.Build(2.95f, 0.9f, Effect.Position.Center, Effect.State.Spec);
		effect.Param(160, 160, Rv.Set(3.75f, 0f, 20f), 0.5f);
		effect.Optimize(this);
	
		// アイテムを生成する
		int NB = 00;
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 3;
		// evtype is a zero-filled array of three, so all three gates enter ClassicGate as type 0.
		float[] espos = new float[]{3.4f, 3.6f, 3.8f};
		int[] evtype = new int[3];
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}

	// コース１２２【GreenLake】
	private void CourseDef122()
	{
		// シンボル定義
		int NS = 18;
		
		// 相対位置
		float[] pos_x = new float[] {0f, 4f, 7f, 10f, 8f, 7f, 5f, 4f, 0f, -4f, -5f, -4f, -7f, -8f, -10f, -9f, -7f, -4f};
		// z uses a 1000 multiplier below while x uses 1500, so a table step along z covers two
		// thirds of the distance of one along x.
		float[] pos_y = new float[] {1f, 1f, 2f, 3f, 4f, 4f, 3f, 1f, 1f, 1f, 0f, 1f, 2f, 3f, 1f, 3f, 5f, 1f};
		float[] pos_z = new float[] {0.8f, 0.8f, 5f, 1f, -2f, -4f, -4f, 0f, 0f, 0f, -4f, -6f, -8f, -4f, -2f, 2f, 0f, 0.8f};
		// There is no theta table here; sitch alone supplies the angles.
		float[] sitch = new float[] {0f, 0f, 2f, 3f, 2f, -2f, -1f, 0f, 0f, 0f, 1f, 0f, -2f, 0f, 0f, -2f, 0f, 0f};
		
		// 障害物
		int[] typ = new int[] {4, 4, 5, 5, 4, 5, 4, 4, 4, 4, 5, 4, 4, 5, 4, 5, 4, 4};
		
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			point[i].x = pos_x[(i + NS - 1) % NS] * 1500f;
			point[i].y = pos_y[(i + NS - 1) % NS] * 400f + 300f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 1000f;
		}
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			// point[3] takes sitch[(3 + 17) % 18] = sitch[2] = 2 and gets -20.
			angk[i] = -10f * sitch[(i + NS - 1) % NS];
		}
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{350f, 220f, 350f, 350f, 350f, 350f, 350f, 350f, 220f, 220f, 350f, 350f, 350f, 350f, 350f, 350f, 350f, 350f};
		// The 220 widths pair across neighbouring entries: wid2 of entry k and wid1 of entry k + 1
		// at 0 and 1, 7 and 8, and 8 and 9. The 220 value becomes 15.4 after CLASSIC_WIDTH.
		float[] wid2 = new float[]{220f, 350f, 350f, 350f, 350f, 350f, 350f, 220f, 220f, 350f, 350f, 350f, 350f, 350f, 350f, 350f, 350f, 350f};
		float[] height1 = new float[NS];
		float[] height2 = new float[NS];
		for(int i = 0; i < NS + 2; i++)
		{
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);

		// サブルーチンを実行する
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// 効果を生成する
		effect.Clear();
		// Every effect here is Center with width 0.5. From 12.3 onward the positions leave the
		// half-unit steps.
		effect.Build(0.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
	
		effect.Build(6.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(7.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Build(8.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		effect.Build(12.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(14.3f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		effect.Build(15.8f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(17.6f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Optimize(this);
	
		// アイテムを生成する
		int NB = 00;
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 2;
		// A type-1 gate sits at 1.7 and a type-2 gate at 10.1.
		float[] espos = new float[]{1.7f, 10.1f};
		int[] evtype = new int[]{1, 2};
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}

	// コース１２３【Indian】
	private void CourseDef123()
	{
		// シンボル定義
		int NS = 14;
		
		// 相対位置
		float[] pos_x = new float[] {5f, 0f, -3f, -6f, -9f, -10f, -8f, -5f, 0f, 5f, 8f, 10f, 9f, 10f};
		float[] pos_y = new float[] {2f, 0f, 2f, 5f, 4f, 0f, 3f, 6f, 0f, 6f, 3f, 1f, 2f, 3f};
		float[] pos_z = new float[] {-5f, -2f, -3f, 0f, -1f, 2f, 5f, 4f, 4f, 4f, 4f, 1f, -1f, -4f};
		// sitch climbs to 34 to 37 for entries 9 to 13. After the -10 factor those points get -340
		// to -370, and entry 8 gets -180.
		float[] sitch = new float[] {0f, 0f, 0f, -2f, 3f, 1f, 0f, -2f, 18f, 34f, 35f, 37f, 34f, 36f};

		// 障害物
		int[] typ = new int[] {0, 0, 3, 0, 3, 0, 2, 5, 5, 5, 2, 0, 0, 0};
		
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			point[i].x = pos_x[(i + NS - 1) % NS] * 1500f;
			point[i].y = pos_y[(i + NS - 1) % NS] * 400f + 200f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 1500f;
		}
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			angk[i] = -10f * sitch[(i + NS - 1) % NS];
		}
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{250f, 250f, 250f, 250f, 250f, 250f, 200f, 500f, 80f, 80f, 200f, 250f, 250f, 250f};
		// Widths change sharply: entry 7 runs from 500 to 80, entry 8 is 80 on both sides, and
		// entry 9 runs from 80 to 500. After CLASSIC_WIDTH those are 35 and 5.6.
		float[] wid2 = new float[]{120f, 250f, 250f, 250f, 250f, 250f, 200f, 80f, 80f, 500f, 200f, 120f, 120f, 250f};
		// Heights are non-zero here: 100 on both sides at entries 6 and 10, and 200 on the second
		// side at entries 0, 11 and 12. CLASSIC_HEIGHT turns these into 3.5 and 7.
		float[] height1 = new float[]{0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 100f, 0f, 0f, 0f};
		float[] height2 = new float[]{200f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 100f, 200f, 200f, 0f};
		for(int i = 0; i < NS + 2; i++)
		{
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);

		// サブルーチンを実行する
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// 効果を生成する
		effect.Clear();
		effect.Build(0.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(1.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(5.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		// This Build form takes an Rv.Set(6.5, 0, 1) value and a Vec3 (8, 5, 2) in place of a
		// width and Position. The same form repeats at 10.5, and the two gates below sit at
		// exactly 6.5 and 10.5.
		effect.Build(Rv.Set(6.5f, 0f, 1f), Vec3.Set(8f, 5f, 2f), Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(7.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(8.2f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(8.7f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(9.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);

		effect.Build(Rv.Set(10.5f, 0f, 1f), Vec3.Set(8f, 5f, 2f), Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Optimize(this);
	
		// アイテムを生成する
		int NB = 00;
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 2;
		float[] espos = new float[]{6.5f, 10.5f};
		int[] evtype = new int[]{1, 1};
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}

	// コース１２４【SmileEgg】
	private void CourseDef124()
	{
		// シンボル定義
		int NS = 14;
		
		// 相対位置
		float[] pos_x = new float[] {-6f, -5f, -3f, 0f, 3f, 5f, 8f, 5f, 3.5f, 2f, 1f, 0f, -1.5f, -3f};
		float[] pos_y = new float[] {6f, 5f, 2f, 4f, 1f, 2f, 4f, 6f, 1f, 1f, 3f, 5f, 5f, 6f};
		float[] pos_z = new float[] {0f, -2f, -1f, -4f, -2f, -3f, 1f, 3f, 2.5f, 2f, 3f, 4f, 3.5f, 3f};
		// sitch swings between positive and negative values in entries 1 to 7, is zero for entries
		// 8 to 12, and ends at 4.
		float[] sitch = new float[] {0f, 5f, -5f, 6f, -6f, 5f, -2f, 9f, 0f, 0f, 0f, 0f, 0f, 4f};

		// 障害物
		int[] typ = new int[] {0, 0, 0, 0, 0, 0, 0, 0, 0, 6, 1, 6, 0, 0};
		
		pnum = NS;
		Rv.SetLimit(pnum);
		
		// 位置を定義
		for(int i = 0; i < NS + 2; i++)
		{
			point[i].x = pos_x[(i + NS - 1) % NS] * 1700f;
			point[i].y = pos_y[(i + NS - 1) % NS] * 500f + 300f;
			point[i].z = pos_z[(i + NS - 1) % NS] * 1700f;
		}
		ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
		AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
		CalcCenter();
		DefineSvec(point, slpot, NUM_POINT);
		
		// 角度を定義
		for(int i = 0; i < NS + 2; i++)
		{
			angk[i] = -10f * sitch[(i + NS - 1) % NS];
		}
		ClassicAngle(angk, NS);
		ScaleAngle(angk, 0.017444445f, NUM_POINT);
		AddAngle(angk, 0f, NUM_POINT);
		DefineSang(angk, angs, NUM_POINT);

		// テクスチャを定義
		AutoCourseTexture(pnum, texnum);

		// 障害物を定義
		float[] wid1 = new float[]{240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 100f, 240f, 240f, 240f};
		// Entry 10 is 100 on both sides (7 after CLASSIC_WIDTH), and every other entry is 240
		// (16.8). typ places 6, 1 and 6 at entries 9 to 11 around it.
		float[] wid2 = new float[]{240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 240f, 100f, 240f, 240f, 240f};
		float[] height1 = new float[NS];
		float[] height2 = new float[NS];
		for(int i = 0; i < NS + 2; i++)
		{
			InputType(i, ClassicGuard(typ[i % NS]));
			InputLand(i, wid1[i % NS] * CLASSIC_WIDTH, wid2[i % NS] * CLASSIC_WIDTH,
				height1[i % NS] * CLASSIC_HEIGHT, height2[i % NS] * CLASSIC_HEIGHT);
		}
		ScaleWidth(width1, 1f, NUM_POINT);
		ScaleWidth(width2, 1f, NUM_POINT);

		// サブルーチンを実行する
		DefineLength();
		DefineFallLimit();
		DefineDiv();
		DefineTexture();

		// 効果を生成する
		effect.Clear();
		effect.Build(0.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		effect.Build(5.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		effect.Build(6.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// Two Spec effects at 8.95 and 10.95 each take Param with 120, 120, an Rv.Set value and
		// 1.5. Each Rv.Set position (9.5, 11.5) lies 0.55 past its Build position.
		effect.Build(8.95f, 0.9f, Effect.Position.Center, Effect.State.Spec);
		effect.Param(120, 120, Rv.Set(9.5f, 0f, 24f), 1.5f);
		effect.Build(10.95f, 0.9f, Effect.Position.Center, Effect.State.Spec);
		effect.Param(120, 120, Rv.Set(11.5f, 0f, 19f), 1.5f);
		effect.Optimize(this);
	
		// アイテムを生成する
		int NB = 00;
		float[] blpos = new float[2];
		Auto_Build(DEFAULT_BLD, NB, blpos);
		
		// イベントを生成する
		int NE = 5;
		// The gates are not in position order: three type-0 gates at 10.3, 10.5 and 10.7 come
		// first, then type-2 gates at 2.8 and 5.2. Each espos entry stays paired with the evtype
		// entry at the same index.
		float[] espos = new float[]{10.3f, 10.5f, 10.7f, 2.8f, 5.2f};
		int[] evtype = new int[]{0, 0, 0, 2, 2};
		ClassicGate(NE, evtype);
		Auto_Gate(NE, espos, evtype);
		
		// ステートを補完する
		start_pos = CalcStartPos(0f);
		rival_top = CalcRivalPos(start_pos, 0f);
		basis_tim = CalcBasisTim(0, 0);
	}
}
