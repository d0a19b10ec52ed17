/*
 * Defines three closed courses, one per private method, and each fills the shared tables of the
 * partial Course class in the same fixed order. Control points are entered, rescaled and offset,
 * then CalcCenter and DefineSvec run on them. Angle entries are converted, and land type and land
 * data are entered per segment before the width tables are rescaled and the length, fall, division
 * and texture tables are built. Effects are cleared, built with a Param after each Build, then
 * expanded by Optimize, before buildings, gates, start, rival and basis time are set. Point and
 * angle tables hold pnum + 2 entries, and index pnum and index pnum + 1 repeat indices 0 and 1.
 */
using UnityEngine;

// 基本コースクラス
public partial class Course : MonoBehaviour {

	// *********************************************************************
	// コースクラス
	// *********************************************************************
	
	// コース定義225
	private void CourseDef225() {
		
		// 個数
		pnum = 19;
		
		// スプラインマネージャの限度
		Rv.SetLimit(pnum);
		
		// ポイントデータ
		point[0] = Vec3.Set( 2.0f, 1.0f, 5.5f);
		// Coordinates stay in pre-scale layout units, because the calls after the table rescale
		// and offset every entry; edits belong in these small values.
		point[1] = Vec3.Set( 5.5f, 1.0f, 5.0f);
		point[2] = Vec3.Set( 8.0f, 0.0f, 7.0f);
		point[3] = Vec3.Set( 9.0f, 2.0f, 3.5f);
		point[4] = Vec3.Set( 6.0f, 0.0f, 4.0f);
		point[5] = Vec3.Set( 5.5f, 1.0f, 2.0f);
		point[6] = Vec3.Set( 3.0f, 1.0f, 2.5f);
		point[7] = Vec3.Set( 2.0f, 2.0f, -0.5f);
		point[8] = Vec3.Set( 4.5f, 3.0f, 0.0f);
		point[9] = Vec3.Set( 6.5f, 2.5f, -2.0f);
		point[10] = Vec3.Set( 4.0f, 1.0f, -3.5f);
		point[11] = Vec3.Set( 2.5f, 2.0f, -1.5f);
		point[12] = Vec3.Set( 0.0f, 1.0f, -2.5f);
		point[13] = Vec3.Set( -2.0f, 4.0f, 0.0f);
		point[14] = Vec3.Set( -5.5f, 3.0f, -0.5f);
		point[15] = Vec3.Set( -5.0f, 1.0f, 3.0f);
		point[16] = Vec3.Set( -2.0f, 0.0f, 2.0f);
		point[17] = Vec3.Set( 0.0f, 5.0f, 4.0f);
		point[18] = Vec3.Set( -0.5f, 0.0f, 6.0f);
		// Entry pnum (19) repeats entry 0 and entry 20 below repeats entry 1, so changing point[0]
		// or point[1] means changing its copy too, or the copies stop matching.
		point[19] = Vec3.Set( 2.0f, 1.0f, 5.5f);

		// 補間用
		point[20] = Vec3.Set( 5.5f, 1.0f, 5.0f);

		// スケール調整
		ScaleVector(point, Vec3.Set(180.0f, 77.0f, -180.0f), NUM_POINT) ;
		// This course passes a negative z factor to the first ScaleVector, unlike the other two.
		// These calls run over NUM_POINT entries, not only the pnum + 2 filled above.
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE,COURSE_SCALE), NUM_POINT) ;
		// The vertical offset of 15 is applied after both scalings, so it is not multiplied by
		// them; the other courses use 20 and 5 here.
		AddVector(point, Vec3.Set(0.0f, 15.0f, 0.0f), NUM_POINT) ;

		// センターの算出
		CalcCenter();

		// スプライン生成と等距離近似し分割
		DefineSvec(point, slpot, NUM_POINT);

		// 角度データ
		angk[0] = 0.0f;
		angk[1] = 20.0f;
		angk[2] = 40.0f;
		angk[3] = 70.0f;
		angk[4] = -50.0f;
		angk[5] = 60.0f;
		angk[6] = -20.0f;
		angk[7] = -30.0f;
		angk[8] = -60.0f;
		angk[9] = 60.0f;
		angk[10] = 0.0f;
		angk[11] = 50.0f;
		angk[12] = 0.0f;
		angk[13] = 20.0f;
		angk[14] = 60.0f;
		angk[15] = -30.0f;
		angk[16] = 0.0f;
		angk[17] = 30.0f;
		angk[18] = 10.0f;
		// angk[19] and angk[20] copy angk[0] and angk[1] (0 and 20), following the same closing
		// rule as the point table.
		angk[19] = 0.0f;
		angk[20] = 20.0f;

		// 角度調整
		ScaleAngle(angk,-3.14f / 180.0f , NUM_POINT) ;
		// The ScaleAngle factor above is about π/180 with its sign reversed, the only negative one
		// in this file, so each degree value enters with opposite sign, e.g. 70 becomes about
		// -1.221; adding 0 here leaves the values as they are.
		AddAngle(angk,0.0f , NUM_POINT) ;

		// 角度用ベクトル生成         
		DefineSang(angk, angs, NUM_POINT);
		
		// テクスチャの設定
		AutoCourseTexture(pnum, texnum);

		// 陸地データ
		InputType(0,Course.RoadType.R_WAL2);
		// Every land index gets InputType first and InputLand second with the same index. Widths
		// come before the offset-like fourth and fifth values, and the two side values come last.
		InputLand(0, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );
		
		InputType(1,Course.RoadType.R_WAL1);
		// The side value drops to 0.2 where entries 1 and 2 meet, just before the tunnel
		// section at index 3.
		InputLand(1, 18.0f , 10.0f , 0.0f ,  0.0f , 0.3f , 0.2f );
		
		// Entry 2 opens at 10, the width entry 1 closes with, then widens back to 18 to meet the
		// tunnel entry.
		InputType(2,Course.RoadType.R_WAL1);
		InputLand(2, 10.0f , 18.0f , 0.0f ,  0.0f , 0.2f , 0.3f );
		
		InputType(3,Course.RoadType.R_TUNN);
		InputLand(3, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(4,Course.RoadType.R_WAL2);
		// Entries 4 and 5 carry -7 in the fourth argument and 7 in the fifth, the only non-zero
		// values there before entry 12.
		InputLand(4, 20.0f , 20.0f , -7.0f ,  0.0f , 0.4f , 0.4f );

		InputType(5,Course.RoadType.R_WAL2);
		InputLand(5, 20.0f , 20.0f , 0.0f ,  7.0f , 0.4f , 0.4f );
		
		InputType(6,Course.RoadType.R_WAL2);
		// Entries 6 to 11 share identical data with side value 0.1, the lowest in this course.
		InputLand(6, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(7,Course.RoadType.R_WAL2);
		InputLand(7, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(8,Course.RoadType.R_WAL2);
		InputLand(8, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(9,Course.RoadType.R_WAL2);
		InputLand(9, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(10,Course.RoadType.R_WAL2);
		InputLand(10, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(11,Course.RoadType.R_WAL2);
		InputLand(11, 18.0f , 18.0f , 0.0f ,  0.0f , 0.1f , 0.1f );

		InputType(12,Course.RoadType.R_WAL3);
		// R_WAL3 runs over entries 12 to 14 with side value 0.5; entry 14 closes at 12 while entry
		// 15 opens at 18.
		InputLand(12, 18.0f , 18.0f , -7.0f ,  0.0f , 0.5f , 0.5f );

		InputType(13,Course.RoadType.R_WAL3);
		InputLand(13, 18.0f , 18.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(14,Course.RoadType.R_WAL3);
		InputLand(14, 18.0f , 12.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(15,Course.RoadType.R_WAL1);
		InputLand(15, 18.0f , 18.0f , -7.0f ,  0.0f , 0.3f , 0.3f );
		
		InputType(16,Course.RoadType.R_WAL2);
		InputLand(16, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(17,Course.RoadType.R_WAL1);
		InputLand(17, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(18,Course.RoadType.R_WAL2);
		InputLand(18, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(19,Course.RoadType.R_WAL2);
		// Entry 19 equals entry 0 in type and every value, closing the land loop at the same index
		// that point[19] uses.
		InputLand(19, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		// 補間用
		InputType(20,Course.RoadType.R_WAL2);
		// This extra entry copies the widths and side values of entry 1 so the seam matches the
		// segment it wraps onto.
		InputLand(20, 18.0f , 10.0f , 0.0f ,  0.0f , 0.3f , 0.2f );

		// 幅の算出
		ScaleWidth(width1,1.28f , NUM_POINT) ;
		// Both width tables get the same factor 1.28, as in the other two courses; since this runs
		// after every InputLand call, the widths entered above are pre-scale values.
		ScaleWidth(width2,1.28f , NUM_POINT) ;

		// 累計距離テーブル作成
		DefineLength();

		// 落下限界の設定
		DefineFallLimit();

		// 分割数テーブル作成
		DefineDiv();

		// テクスチャ生成
		DefineTexture();
		
		// エフィックの配置
		effect.Clear();
		
		// 前傾加速１
		effect.Build(0.5f, 0.7f, Effect.Position.Center, Effect.State.Lev2);
		// Each Param belongs to the Build right before it, so the pair must stay together and in
		// order. Every Lev2 effect in this file uses JmpVec, and every Lev1 effect uses SpdVec.
		effect.Param(18, 80, Effect.JmpVec);
		
		// 助走加速
		effect.Build(1.9f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 前傾加速２
		effect.Build(7.4f, 0.7f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		
		// 旗ジャンプ台
		effect.Build(9.9f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		// JmpVec times 1.2 is used only at 9.9 and 11.95 in this course, where the regular Lev2
		// effects use plain JmpVec.
		effect.Param(18, 80, Effect.JmpVec * 1.2f);

		// 中央旗延長
		effect.Build(9.9f, 0.25f, Effect.Position.Left, Effect.State.Lev1);
		// Left and Right effects share the 9.9 start with the Center jump, each with 0.25 against
		// the Center's 0.5.
		effect.Param(18, 80, Effect.SpdVec);

		// 中央旗延長
		effect.Build(9.9f, 0.25f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 高速カーブジャンプ
		effect.Build(11.95f, 0.3f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec * 1.2f);
		
		// 高速カーブ延長
		effect.Build(11.95f, 0.35f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 高速カーブ延長
		effect.Build(11.95f, 0.35f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 旗列加速１
		effect.Build(13.0f, 0.6f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 旗列加速２
		effect.Build(13.9f, 0.6f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 坂道加速１
		effect.Build(15.7f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 坂道加速２
		effect.Build(16.4f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 前傾加速
		effect.Build(18.2f, 0.7f, Effect.Position.Center, Effect.State.Lev2);
		// The last effect starts at 18.2, below pnum of 19, and starts rise through the whole
		// list.
		effect.Param(18, 80, Effect.JmpVec);
		
		// アクセラレイター展開
		effect.Optimize(this);
		
		// 建造物数
		int bldiv = 0 ;
		// bldiv is 0, so Auto_Build receives a zero count and mpos is left at its default two
		// zeros.
		float[] mpos = new float[2] ;
		Auto_Build(DEFAULT_BLD , bldiv ,  mpos) ; 

		// ゲート数
		int gate_div = 10 ;
		
		// ゲートの配置距離
		float[] espos = new float[10] { 2.2f , 4.9f , 5.8f , 7.2f , 9.0f , 9.5f , 10.0f , 12.5f , 14.2f , 15.4f };
		// gtype is read by the same index as espos. Both arrays must hold gate_div entries, and
		// the distances go up in order along the course.
		int[] gtype = new int[10] { 0 , 0 , 0 , 0 , 2 , 2 , 2 , 0 , 0 , 0 };

		// ゲート生成
		Auto_Gate(gate_div,espos, gtype);

		// スタート位置の算出
		start_pos = CalcStartPos(-50.0f) ;

		// ライバル位置の算出
		rival_top = CalcRivalPos(start_pos , 0.0f) ;

		// コース基本データテーブル取得
		basis_tim = CalcBasisTim(6159 , 5240) ;
	}
	
	// コース定義231
	private void CourseDef231() {
		
		// 個数
		pnum = 24;
		
		// スプラインマネージャの限度
		Rv.SetLimit(pnum);
		
		// ポイントデータ
		point[0] = Vec3.Set( 9.0f , 0.0f , 0.0f);
		// x and z sit on a 3-unit grid, and the first ScaleVector gives those axes 125 against 25
		// for height.
		point[1] = Vec3.Set( 6.0f , 0.0f , 0.0f);
		point[2] = Vec3.Set( 3.0f , 1.0f , 0.0f);
		point[3] = Vec3.Set( 0.0f , 0.0f , 0.0f);
		point[4] = Vec3.Set( 0.0f , 3.0f , 3.0f);
		point[5] = Vec3.Set( 0.0f , 0.0f , 6.0f);
		point[6] = Vec3.Set( 0.0f , 1.0f , 9.0f);
		point[7] = Vec3.Set( 0.0f , 0.0f , 12.0f);
		point[8] = Vec3.Set( 3.0f , 0.0f , 12.0f);
		point[9] = Vec3.Set( 6.0f , 2.0f , 12.0f);
		point[10] = Vec3.Set( 9.0f , 4.0f , 12.0f);
		point[11] = Vec3.Set( 9.0f , 4.0f , 9.0f);
		point[12] = Vec3.Set( 9.0f , 4.0f , 6.0f);
		point[13] = Vec3.Set( 9.0f , 0.0f , 3.0f);
		point[14] = Vec3.Set( 6.0f , 2.0f , 3.0f);
		point[15] = Vec3.Set( 3.0f , 3.0f , 3.0f);
		point[16] = Vec3.Set( 3.0f , 1.0f , 6.0f);
		point[17] = Vec3.Set( 3.0f , 0.0f , 9.0f);
		point[18] = Vec3.Set( 6.0f , 5.0f , 9.0f);
		point[19] = Vec3.Set( 9.0f , 0.0f , 9.0f);
		point[20] = Vec3.Set( 12.0f , 9.0f , 9.0f);
		point[21] = Vec3.Set( 12.0f , 0.0f , 6.0f);
		point[22] = Vec3.Set( 12.0f , 3.0f , 3.0f);
		point[23] = Vec3.Set( 12.0f , 0.0f , 0.0f);
		// point[24] repeats point[0] and point[25] below repeats point[1], matching pnum of 24.
		point[24] = Vec3.Set( 9.0f , 0.0f , 0.0f);

		// 補間用
		point[25] = Vec3.Set( 6.0f , 0.0f , 0.0f);

		// スケール調整
		ScaleVector(point, Vec3.Set(125.0f, 25.0f, 125.0f), NUM_POINT) ;
		// No axis is negated in the course-specific factors here, unlike the z factor in
		// CourseDef225; COURSE_SCALE then applies on all three axes.
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE,COURSE_SCALE), NUM_POINT) ;
		// An offset of 20 is added after both scalings.
		AddVector(point, Vec3.Set(0.0f, 20.0f, 0.0f), NUM_POINT) ;

		// センターの算出
		CalcCenter();

		// スプライン生成と等距離近似し分割
		DefineSvec(point, slpot, NUM_POINT);

		// 角度データ
		angk[0] = 0.0f;
		angk[1] = 20.0f;
		angk[2] = 50.0f;
		angk[3] = 0.0f;
		angk[4] = 40.0f;
		angk[5] = -20.0f;
		angk[6] = 0.0f;
		angk[7] = 90.0f;
		angk[8] = 0.0f;
		angk[9] = 30.0f;
		angk[10] = 50.0f;
		angk[11] = 0.0f;
		angk[12] = 0.0f;
		angk[13] = 20.0f;
		angk[14] = 50.0f;
		angk[15] = -60.0f;
		angk[16] = 0.0f;
		angk[17] = 0.0f;
		angk[18] = 20.0f;
		angk[19] = -30.0f;
		angk[20] = 80.0f;
		angk[21] = 20.0f;
		angk[22] = 0.0f;
		angk[23] = 20.0f;
		angk[24] = 0.0f;
		// angk[24] and angk[25] copy angk[0] and angk[1] (0 and 20).
		angk[25] = 20.0f;

		// 角度調整
		ScaleAngle(angk,3.14f / 180.0f , NUM_POINT) ;
		// The factor above is positive here, so 90 in angk[7] becomes about 1.570 (90 × 3.14 /
		// 180).
		AddAngle(angk,0.0f , NUM_POINT) ;

		// 角度用ベクトル生成         
		DefineSang(angk, angs, NUM_POINT);
		
		// テクスチャの設定
		AutoCourseTexture(pnum, texnum);


		// 陸地データ
		InputType(0,Course.RoadType.R_WAL1);
		// The first entries use 0.2 on both sides, matching entries 23 to 25
		// across the start seam.
		InputLand(0, 18.0f , 18.0f , 0.0f ,  0.0f , 0.2f , 0.2f );
		
		InputType(1,Course.RoadType.R_WAL1);
		InputLand(1, 18.0f , 12.0f , 0.0f ,  0.0f , 0.2f , 0.2f );
		
		InputType(2,Course.RoadType.R_WAL1);
		InputLand(2, 12.0f , 18.0f , 0.0f ,  0.0f , 0.2f , 0.2f );
		
		InputType(3,Course.RoadType.R_WAL1);
		InputLand(3, 18.0f , 12.0f , 0.0f ,  5.0f , 0.2f , 0.2f );

		InputType(4,Course.RoadType.R_WAL1);
		InputLand(4, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(5,Course.RoadType.R_TUNN);
		InputLand(5, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(6,Course.RoadType.R_TUNN);
		InputLand(6, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(7,Course.RoadType.R_WAL1);
		InputLand(7, 18.0f , 10.0f , 0.0f ,  5.0f , 0.3f , 0.3f );
		
		InputType(8,Course.RoadType.R_WAL2);
		// Entries 8 to 10 use 23, the widest width in this course; entry 10 closes at 6 and entry
		// 11 opens at 6, so both share the narrow point.
		InputLand(8, 23.0f , 23.0f , 0.0f ,  0.0f , 0.4f , 0.4f );

		InputType(9,Course.RoadType.R_WAL2);
		InputLand(9, 23.0f , 23.0f , 0.0f ,  0.0f , 0.4f , 0.4f );

		InputType(10,Course.RoadType.R_WAL2);
		InputLand(10, 23.0f , 6.0f , 0.0f ,  0.0f , 0.4f , 0.4f );
		
		InputType(11,Course.RoadType.R_WAL2);
		// Entries 3, 7, 11, 17 and 22 are the only ones with a non-zero fifth argument, 5 or 8.
		InputLand(11, 6.0f , 15.0f , 0.0f ,  8.0f , 0.4f , 0.4f );
		
		InputType(12,Course.RoadType.R_WAL3);
		InputLand(12, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(13,Course.RoadType.R_WAL3);
		InputLand(13, 18.0f , 15.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(14,Course.RoadType.R_TUNN);
		// Entries 13 to 16 chain their widths 18 to 15, 15 to 23, 23 to 15 and 15 to 18, each
		// opening with the width the one before closes with.
		InputLand(14, 15.0f , 23.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(15,Course.RoadType.R_WAL3);
		InputLand(15, 23.0f , 15.0f , 0.0f ,  0.0f , 0.3f , 0.3f );
		
		InputType(16,Course.RoadType.R_WAL3);
		InputLand(16, 15.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(17,Course.RoadType.R_WAL3);
		InputLand(17, 18.0f , 12.0f , 0.0f ,  5.0f , 0.3f , 0.3f );

		InputType(18,Course.RoadType.R_WAL2);
		InputLand(18, 18.0f , 18.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(19,Course.RoadType.R_WAL2);
		InputLand(19, 18.0f , 18.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(20,Course.RoadType.R_WAL2);
		InputLand(20, 18.0f , 18.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(21,Course.RoadType.R_WAL2);
		InputLand(21, 18.0f , 18.0f , 0.0f ,  0.0f , 0.5f , 0.5f );

		InputType(22,Course.RoadType.R_FLAT);
		// Entry 22 is the only R_FLAT entry in this course.
		InputLand(22, 18.0f , 12.0f , 0.0f ,  8.0f , 0.5f , 0.5f );
		
		InputType(23,Course.RoadType.R_WAL2);
		InputLand(23, 18.0f , 18.0f , 0.0f ,  0.0f , 0.2f , 0.2f );

		// 補間用
		InputType(24,Course.RoadType.R_WAL2);
		// Entry 24 holds the same numbers as entry 0 but uses type R_WAL2 where entry 0 uses
		// R_WAL1; entry 25 repeats entry 1's numbers.
		InputLand(24, 18.0f , 18.0f , 0.0f ,  0.0f , 0.2f , 0.2f );	

		// 補間用
		InputType(25,Course.RoadType.R_WAL2);
		InputLand(25, 18.0f , 12.0f , 0.0f ,  0.0f , 0.2f , 0.2f );		

		// 幅の算出
		ScaleWidth(width1,1.28f , NUM_POINT) ;
		ScaleWidth(width2,1.28f , NUM_POINT) ;

		// 累計距離テーブル作成
		DefineLength();

		// 落下限界の設定
		DefineFallLimit();

		// 分割数テーブル作成
		DefineDiv();

		// テクスチャ生成
		DefineTexture();
		
		// エフィックの配置
		effect.Clear();
		
		// 助走加速
		effect.Build(0.4f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		// All effects here are Center ones except the pair at 10.8 and 11.2; Lev2 with JmpVec
		// appears only at 3.95 and 17.9.
		effect.Param(18, 80, Effect.SpdVec);
		
		// ジャンプ加速
		effect.Build(1.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
			
		// 助走加速	
		effect.Build(3.5f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 中央加速	
		effect.Build(3.95f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		
		// 助走加速
		effect.Build(5.5f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(7.5f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(8.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(10.4f, 0.6f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 中央分岐加速
		effect.Build(10.8f, 0.6f, Effect.Position.Left, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// パイロン分岐加速
		effect.Build(11.2f, 0.6f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(13.2f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(15.4f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 助走加速
		effect.Build(17.2f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 中央加速	
		effect.Build(17.9f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);		

		// 助走加速
		effect.Build(18.5f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速
		effect.Build(20.3f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);		
		
		// カーブ加速
		effect.Build(20.5f, 0.6f, Effect.Position.Center, Effect.State.Lev1);
		// From 20.5 to 21.3 starts step by 0.2 while the second value drops by 0.1, from 0.6 to
		// 0.2, so start plus value moves by 0.1: 21.1, 21.2, 21.3, 21.4, 21.5.
		effect.Param(18, 80, Effect.SpdVec);		
		
		// カーブ加速
		effect.Build(20.7f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);		

		// カーブ加速
		effect.Build(20.9f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);		
		
		// カーブ加速
		effect.Build(21.1f, 0.3f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);		
		
		// カーブ加速
		effect.Build(21.3f, 0.2f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);		
		
		// 助走加速
		effect.Build(23.4f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		// 23.4 is the last start, below pnum of 24.
		effect.Param(18, 80, Effect.SpdVec);
		
		// アクセラレイター展開
		effect.Optimize(this);
		
		// 建造物数
		int bldiv = 0 ;
		float[] mpos = new float[2] ;
		// As in CourseDef225, a zero count and a default mpos are passed.
		Auto_Build(DEFAULT_BLD , bldiv ,  mpos) ; 

		// ゲート数
		int gate_div = 10 ;
		
		// ゲートの配置距離
		float[] espos = new float[10] { 0.8f,  1.5f, 3.8f, 4.5f, 8.0f, 8.5f, 11.0f, 13.5f, 15.8f , 21.0f };
		// gtype holds codes 0, 1 and 2. The layout per code comes from Auto_Gate, and each entry
		// pairs with the espos entry at the same index.
		int[] gtype = new int[10] { 2 , 2 , 0 , 0 , 2 , 2 , 1 , 2 , 0 , 1 };

		// ゲート生成
		Auto_Gate(gate_div,espos, gtype);

		// スタート位置の算出
		start_pos = CalcStartPos(150.0f) ;

		// ライバル位置の算出
		rival_top = CalcRivalPos(start_pos , 0.0f) ;

		// コース基本データテーブル取得
		basis_tim = CalcBasisTim(5650 , 4851) ;
	}

	// コース定義232
	private void CourseDef232() {
		
		// 個数
		pnum = 17;
	
		// スプラインマネージャの限度
		Rv.SetLimit(pnum);
		
		// ポイントデータ
		point[0] = Vec3.Set( 6.0f , 0.0f , 0.0f);
		// The first ScaleVector uses 110 in x but 120 in z, so one grid unit in x and one in z end
		// up at different sizes.
		point[1] = Vec3.Set( 0.0f , 2.0f , -3.0f);
		point[2] = Vec3.Set( -6.0f , 1.0f , -6.0f);
		point[3] = Vec3.Set( -6.0f , 2.0f , 0.0f);
		point[4] = Vec3.Set( -12.0f , 3.0f , 2.0f);
		point[5] = Vec3.Set( -12.0f , 8.0f , 8.0f);
		point[6] = Vec3.Set( -9.0f , 0.0f , 10.0f);
		point[7] = Vec3.Set( -6.0f , 1.0f , 8.0f);
		point[8] = Vec3.Set( -3.0f , 2.0f , 10.0f);
		point[9] = Vec3.Set( 0.0f , 4.0f , 8.0f);
		point[10] = Vec3.Set( 3.0f , 2.0f , 10.0f);
		point[11] = Vec3.Set( 6.0f , 3.0f , 8.0f);
		point[12] = Vec3.Set( 9.0f , 2.0f , 10.0f);
		point[13] = Vec3.Set( 14.0f , 6.0f , 6.0f);
		point[14] = Vec3.Set( 14.0f , 0.0f , 0.0f);
		point[15] = Vec3.Set( 14.0f , 9.0f , -6.0f);
		point[16] = Vec3.Set( 7.0f , 0.0f , -5.0f);
		// point[17] closes the loop on point[0] and point[18] repeats point[1], matching pnum of
		// 17.
		point[17] = Vec3.Set( 6.0f , 0.0f , 0.0f);

		// 補間用
		point[18] = Vec3.Set( 0.0f , 2.0f , -3.0f);

		// スケール調整
		ScaleVector(point, Vec3.Set(110.0f, 30.0f, 120.0f), NUM_POINT) ;
		ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE,COURSE_SCALE), NUM_POINT) ;
		// The offset of 5 is added after both scalings.
		AddVector(point, Vec3.Set(0.0f, 5.0f, 0.0f), NUM_POINT) ;

		// センターの算出
		CalcCenter();

		// スプライン生成と等距離近似し分割
		DefineSvec(point, slpot, NUM_POINT);

		// 角度データ
		angk[0] = 0.0f;
		angk[1] = 0.0f;
		angk[2] = 0.0f;
		angk[3] = -90.0f;
		angk[4] = 90.0f;
		angk[5] = 120.0f;
		angk[6] = 40.0f;
		angk[7] = 0.0f;
		angk[8] = 110.0f;
		angk[9] = -50.0f;
		angk[10] = 90.0f;
		angk[11] = -70.0f;
		angk[12] = -50.0f;
		angk[13] = 0.0f;
		angk[14] = 0.0f;
		angk[15] = -30.0f;
		angk[16] = 0.0f;
		angk[17] = 0.0f;
		// angk[17] and angk[18] equal angk[0] and angk[1], both 0.
		angk[18] = 0.0f;

		// 角度調整
		ScaleAngle(angk,3.14f / 180.0f , NUM_POINT) ;
		// With the positive factor, 120 in angk[5] gives about 2.093 and -90 in angk[3] about
		// -1.570.
		AddAngle(angk,0.0f , NUM_POINT) ;

		// 角度用ベクトル生成         
		DefineSang(angk, angs, NUM_POINT);
		
		// テクスチャの設定
		AutoCourseTexture(pnum, texnum);


		// 陸地データ
		InputType(0,Course.RoadType.R_WAL2);
		// Entry 0 has 0.0 as its second side value; entries 5, 12 and 17 repeat that pattern.
		InputLand(0, 18.0f , 8.0f , 0.0f ,  0.0f , 0.3f , 0.0f );
		
		InputType(1,Course.RoadType.R_NONE);
		// Entry 1 is R_NONE with both side values 0, and entry 18 repeats it exactly for
		// interpolation.
		InputLand(1, 18.0f , 18.0f , 0.0f ,  0.0f , 0.0f , 0.0f );
		
		InputType(2,Course.RoadType.R_WAL1);
		InputLand(2, 18.0f , 15.0f , 0.0f ,  0.0f , 0.3f , 0.3f );
		
		InputType(3,Course.RoadType.R_WAL1);
		InputLand(3, 15.0f , 15.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(4,Course.RoadType.R_WAL2);
		InputLand(4, 15.0f , 15.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(5,Course.RoadType.R_WAL2);
		InputLand(5, 15.0f , 12.0f , 0.0f ,  5.0f , 0.3f , 0.0f );

		InputType(6,Course.RoadType.R_WAL2);
		InputLand(6, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(7,Course.RoadType.R_WAL2);
		InputLand(7, 18.0f , 18.0f , 0.0f ,  5.0f , 0.3f , 0.3f );

		InputType(8,Course.RoadType.R_WAL3);
		InputLand(8, 18.0f , 18.0f , 0.0f ,  0.0f , 0.4f , 0.4f );

		InputType(9,Course.RoadType.R_WAL3);
		InputLand(9, 18.0f , 18.0f , 0.0f ,  0.0f , 0.4f , 0.4f );

		InputType(10,Course.RoadType.R_WAL3);
		InputLand(10, 18.0f , 8.0f , 0.0f ,  0.0f , 0.4f , 0.4f );

		InputType(11,Course.RoadType.R_FLAT);
		InputLand(11, 18.0f , 18.0f , -5.0f ,  0.0f , 0.3f , 0.3f );
		
		InputType(12,Course.RoadType.R_WAL2);
		InputLand(12, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.0f );

		InputType(13,Course.RoadType.R_RAIL);
		// Entry 13 is the only R_RAIL entry and the only one with non-zero fourth and fifth
		// values, 5 and 15, and both its side values are 0.
		InputLand(13, 15.0f , 15.0f , 5.0f ,  15.0f , 0.0f , 0.0f );

		InputType(14,Course.RoadType.R_WAL3);
		// Entry 14 opens at 24, the widest start width in this course.
		InputLand(14, 24.0f , 12.0f , 0.0f ,  5.0f , 0.5f , 0.5f );

		InputType(15,Course.RoadType.R_WAL1);
		InputLand(15, 18.0f , 12.0f , 0.0f ,  5.0f , 0.3f , 0.3f );

		InputType(16,Course.RoadType.R_WAL2);
		InputLand(16, 18.0f , 18.0f , 0.0f ,  0.0f , 0.3f , 0.3f );

		InputType(17,Course.RoadType.R_WAL2);
		InputLand(17, 18.0f , 10.0f , 0.0f ,  0.0f , 0.3f , 0.0f );

		// 補間用
		InputType(18,Course.RoadType.R_NONE);
		// Entry 17 does not copy entry 0, since its second width is 10 where entry 0 has 8, so
		// only entry 18 follows the copy rule here.
		InputLand(18, 18.0f , 18.0f , 0.0f ,  0.0f , 0.0f , 0.0f );

		// 幅の算出
		ScaleWidth(width1,1.28f , NUM_POINT) ;
		ScaleWidth(width2,1.28f , NUM_POINT) ;

		// 累計距離テーブル作成
		DefineLength();

		// 落下限界の設定
		DefineFallLimit();

		// 分割数テーブル作成
		DefineDiv();

		// テクスチャ生成
		DefineTexture();

		// エフィックの配置
		effect.Clear();
		
		// 助走加速
		effect.Build(0.4f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 上り勾配
		effect.Build(0.95f, 1.0f, Effect.Position.Center, Effect.State.Lev2);
		// The largest second value in the file, 1.0, and one of the three JmpVec times 1.2
		// effects.
		effect.Param(18, 80, Effect.JmpVec * 1.2f);
		
		// 助走加速
		effect.Build(2.9f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 助走加速	
		effect.Build(3.6f, 0.7f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速	
		effect.Build(4.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// 助走加速	
		effect.Build(5.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 坂道加速	
		effect.Build(7.2f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);
		
		// ダム加速	
		effect.Build(8.6f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		// Five Center effects from 8.6 to 9.8 each use 0.8, while their starts are only 0.2 to 0.5
		// apart.
		effect.Param(18, 80, Effect.SpdVec);

		// ダム加速	
		effect.Build(8.9f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// ダム加速	
		effect.Build(9.4f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// ダム加速	
		effect.Build(9.6f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// ダム加速	
		effect.Build(9.8f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// ランプ加速
		effect.Build(10.95f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		
		// ランプ延長
		effect.Build(11.5f, 0.25f, Effect.Position.Left, Effect.State.Lev1);
		// The Left and Right pair at 11.5 has no Center effect at that start; the nearby Lev2
		// effects are at 10.95 and 12.9.
		effect.Param(18, 80, Effect.SpdVec);
		
		// ランプ延長
		effect.Build(11.5f, 0.25f, Effect.Position.Right, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// ランプ加速		
		effect.Build(12.9f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
		effect.Param(18, 80, Effect.JmpVec);
		
		// 助走加速
		effect.Build(15.9f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		effect.Param(18, 80, Effect.SpdVec);

		// 特殊エフィックの配置
		Rv at = Rv.Set(1 , 0.1f , 0 , 20.0f);
		// The special effect uses the Build overload taking an Rv location and a Vec3 size with
		// State.Spec, not a start, a second value and a side.
		Vec3 size = Vec3.Set(25.0f , 15.0f , 2.0f);
		effect.Build(at, size, Effect.State.Spec);	
		// This Param form takes two ints, an Rv and an extra 0.4; like the other effects, it comes
		// before Optimize.
		effect.Param(180 ,  180 , Rv.Set(1.85f , 0.0f , 15.0f),  0.4f);
		
		// アクセラレイター展開
		effect.Optimize(this);
		
		// 建造物数
		int NB = 0 ;
		// NB fills the role bldiv has in the other two methods, and it is 0 here too.
		float[] mpos = new float[2] ;
		Auto_Build(DEFAULT_BLD , NB ,  mpos) ; 

		// ゲート数
		int gate_div = 14 ;
		
		// ゲートの配置距離
		float[] espos = new float[14] {0.7f, 3.0f, 3.9f, 4.2f, 4.5f, 4.8f, 6.7f, 9.0f, 9.5f, 10.0f, 10.5f, 12.5f, 15.2f, 15.8f };
		// gtype has 14 entries to match gate_div and espos; espos rises from 0.7 to 15.8, below
		// pnum of 17.
		int[] gtype = new int[14] { 0 , 0 , 2 , 2 , 2 , 2 , 1 , 2 , 2 , 2 , 2 , 0 , 0 , 0 };

		// ゲート生成
		Auto_Gate(gate_div,espos, gtype);

		// スタート位置の算出
		start_pos = CalcStartPos(-100.0f) ;

		// ライバル位置の算出
		rival_top = CalcRivalPos(start_pos , 0.0f) ;

		// コース基本データテーブル取得
		basis_tim = CalcBasisTim(5842 , 4981) ;
	}
}
