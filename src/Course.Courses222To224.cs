public partial class Course : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Builds course 222. Every other step works from the control points and per-point angles set
	/// first, so the order is: geometry, then angles, then road types and land settings, then
	/// widths and derived tables, then effects, buildings, gates and start and timing values.
	/// </summary>
	private void CourseDef222()
	{
		// Sets pnum to 16, but the point and angle tables are filled for indices 0 to 17. Entries
		// 16 and 17 repeat entries 0 and 1, so the loop closes on itself. Rv.SetLimit gets the
		// same count before any Rv.Set call below.
		this.pnum = 16;
		Rv.SetLimit(this.pnum);
		// Control points are written in small grid units and only become world positions after the
		// two scalings and the lift below.
		this.point[0] = Vec3.Set(3f, 0f, 0f);
		this.point[1] = Vec3.Set(3f, 0f, 4f);
		this.point[2] = Vec3.Set(4f, 1f, 6.5f);
		this.point[3] = Vec3.Set(1f, 0.5f, 7.5f);
		this.point[4] = Vec3.Set(-2f, 1f, 5.5f);
		this.point[5] = Vec3.Set(-1f, 0f, 3f);
		this.point[6] = Vec3.Set(-3.5f, 1f, 2f);
		this.point[7] = Vec3.Set(-6f, 0f, 3f);
		this.point[8] = Vec3.Set(-7.5f, 1f, 1f);
		this.point[9] = Vec3.Set(-6.5f, 2.5f, -1f);
		this.point[10] = Vec3.Set(-5.5f, 1f, -3f);
		this.point[11] = Vec3.Set(-5f, 2f, -4f);
		this.point[12] = Vec3.Set(-2f, 2f, -6f);
		this.point[13] = Vec3.Set(0f, 4f, -3.5f);
		this.point[14] = Vec3.Set(5f, 0f, -4f);
		this.point[15] = Vec3.Set(6f, 1f, -1f);
		// These two closing entries are copies of point[0] and point[1]. If the start of the
		// course is moved, change them too.
		this.point[16] = Vec3.Set(3f, 0f, 0f);
		this.point[17] = Vec3.Set(3f, 0f, 4f);
		// Scales across the full NUM_POINT range, not just pnum, so the wrap entries get the same
		// transform. Worked example for point[1] (3,0,4): it becomes (516,0,688), then each axis
		// is multiplied by COURSE_SCALE, then 15 is added to y.
		Course.ScaleVector(this.point, Vec3.Set(172f, 30f, 172f), Course.NUM_POINT);
		Course.ScaleVector(this.point, Vec3.Set(Course.COURSE_SCALE, Course.COURSE_SCALE, Course.COURSE_SCALE), Course.NUM_POINT);
		Course.AddVector(this.point, Vec3.Set(0f, 15f, 0f), Course.NUM_POINT);
		// The center is computed only after scaling and lifting, so it is in the same space as the
		// final points.
		this.CalcCenter();
		// slpot is filled from the finished point table, so it has to follow every change to
		// point.
		Course.DefineSvec(this.point, this.slpot, Course.NUM_POINT);
		// Per-point angles. Entries 16 and 17 repeat entries 0 and 1 (-10 and 10), matching the
		// repeated points.
		this.angk[0] = -10f;
		this.angk[1] = 10f;
		this.angk[2] = -50f;
		this.angk[3] = -70f;
		this.angk[4] = -40f;
		this.angk[5] = 40f;
		this.angk[6] = 0f;
		this.angk[7] = 0f;
		this.angk[8] = -10f;
		this.angk[9] = 0f;
		this.angk[10] = 0f;
		this.angk[11] = 0f;
		this.angk[12] = 0f;
		this.angk[13] = 0f;
		this.angk[14] = -90f;
		this.angk[15] = -90f;
		this.angk[16] = -10f;
		this.angk[17] = 10f;
		// Multiplies each value by 0.017444445, which is 3.14/180. For example, -10 becomes about
		// -0.1744 and -90 becomes about -1.57.
		Course.ScaleAngle(this.angk, 0.017444445f, Course.NUM_POINT);
		Course.AddAngle(this.angk, 0f, Course.NUM_POINT);
		// angs is filled from angk after the scaling, so it sees the converted values.
		Course.DefineSang(this.angk, this.angs, Course.NUM_POINT);
		Course.AutoCourseTexture(this.pnum, this.texnum);
		// Each segment gets a road type, then its land values. Indices run to pnum+1, so the wrap
		// segments are set as well.
		this.InputType(0, Course.RoadType.R_WAL2);
		this.InputLand(0, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(1, Course.RoadType.R_WAL1);
		this.InputLand(1, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(2, Course.RoadType.R_TUNN);
		this.InputLand(2, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(3, Course.RoadType.R_TUNN);
		this.InputLand(3, 18f, 12f, 0f, 8f, 0.3f, 0.2f);
		this.InputType(4, Course.RoadType.R_WAL2);
		this.InputLand(4, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(5, Course.RoadType.R_WAL2);
		this.InputLand(5, 18f, 12f, 0f, 0f, 0.3f, 0f);
		this.InputType(6, Course.RoadType.R_NONE);
		this.InputLand(6, 12f, 18f, 0f, 0f, 0f, 0f);
		this.InputType(7, Course.RoadType.R_WAL1);
		this.InputLand(7, 18f, 18f, 0f, 0f, 0f, 0f);
		this.InputType(8, Course.RoadType.R_WAL1);
		this.InputLand(8, 18f, 18f, 0f, 0f, 0f, 0f);
		this.InputType(9, Course.RoadType.R_WAL1);
		this.InputLand(9, 18f, 12f, 0f, 0f, 0f, 0f);
		this.InputType(10, Course.RoadType.R_NONE);
		this.InputLand(10, 18f, 18f, 0f, 0f, 0f, 0f);
		this.InputType(11, Course.RoadType.R_WAL2);
		this.InputLand(11, 18f, 12f, 0f, 0f, 0.3f, 0.2f);
		this.InputType(12, Course.RoadType.R_WAL1);
		this.InputLand(12, 18f, 18f, -5f, 0f, 0.5f, 0.5f);
		this.InputType(13, Course.RoadType.R_WAL2);
		this.InputLand(13, 18f, 18f, 0f, 5f, 0.5f, 0.5f);
		this.InputType(14, Course.RoadType.R_RAIL);
		this.InputLand(14, 16f, 16f, 5f, 5f, 0f, 0f);
		this.InputType(15, Course.RoadType.R_WAL2);
		this.InputLand(15, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(16, Course.RoadType.R_WAL2);
		this.InputLand(16, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(17, Course.RoadType.R_WAL1);
		this.InputLand(17, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		// Both width tables are multiplied by 1.28 after every InputLand call, so an 18 becomes
		// 23.04 and a 12 becomes 15.36. Values entered earlier are pre-scale.
		Course.ScaleWidth(this.width1, 1.28f, Course.NUM_POINT);
		Course.ScaleWidth(this.width2, 1.28f, Course.NUM_POINT);
		// These four Define steps run after geometry, angles and widths are final, and before the
		// effects and gates that follow.
		this.DefineLength();
		this.DefineFallLimit();
		this.DefineDiv();
		this.DefineTexture();
		// The effect list is cleared before this course's entries are added. Each Build is
		// followed by its own Param call. The first Build argument is a position along the course,
		// and every one shown lies between 0 and pnum.
		this.effect.Clear();
		// In this file, every Lev1 entry is paired with SpdVec and every Lev2 entry with JmpVec.
		this.effect.Build(0.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(0.4f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(2.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(2.6f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(9.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(5.95f, 1f, Effect.Position.Center, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Build(9.95f, 1f, Effect.Position.Center, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		// Region-style effect: an Rv whose first field is a point index (6), given with a box
		// size. Its Param call takes a second Rv with a fractional index just past it (6.9).
		Rv rv = Rv.Set(6, 0.15f, 0f, 15f);
		Vec3 size = Vec3.Set(25f, 10f, 2f);
		this.effect.Build(rv, size, Effect.State.Spec);
		this.effect.Param(150, 150, Rv.Set(6.9f, 0f, 20f), 0.4f);
		rv = Rv.Set(7, 0.15f, -0.6f, 11f);
		size = Vec3.Set(6f, 6f, 2f);
		this.effect.Build(rv, size, Effect.State.Spec);
		this.effect.Param(100, 100, Rv.Set(7.9f, 0f, 8f), 0.4f);
		rv = Rv.Set(10, 0.35f, 0f, 17f);
		size = Vec3.Set(25f, 10f, 2f);
		this.effect.Build(rv, size, Effect.State.Spec);
		this.effect.Param(120, 120, Rv.Set(10.8f, 0f, 20f), 0.4f);
		// Optimize runs once, after all Build/Param pairs for this course.
		this.effect.Optimize(this);
		int NB = 0;
		float[] blpos = new float[2];
		// The blpos array is left at zeros and passed as it is.
		this.Auto_Build(Course.DEFAULT_BLD, NB, blpos);
		// nGATE must equal the length of gptn and gtyp. Both arrays are read as parallel lists:
		// gate i sits at gptn[i] with type gtyp[i]. Positions rise in order and stay below pnum.
		int nGATE = 5;
		float[] gptn = new float[5]
		{
			1f,
			5.5f,
			12f,
			12.4f,
			13.1f
		};
		int[] gtyp = new int[5]
		{
			0,
			0,
			2,
			2,
			0
		};
		this.Auto_Gate(nGATE, gptn, gtyp);
		// start_pos is computed first because CalcRivalPos reads it. Course 222 passes a positive
		// 50, while the other two courses pass negative values.
		this.start_pos = this.CalcStartPos(50f);
		this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
		// The two arguments are integers, and the first is the larger in all three courses.
		this.basis_tim = this.CalcBasisTim(4925, 4211);
	}

	/// <summary>
	/// Builds course 223, following the same order of steps as CourseDef222. It uses 18 points, and
	/// its z axis and angle factor are negated.
	/// </summary>
	private void CourseDef223()
	{
		// pnum is 18, so entries 18 and 19 of the point and angle tables repeat entries 0 and 1.
		this.pnum = 18;
		Rv.SetLimit(this.pnum);
		this.point[0] = Vec3.Set(0f, 3f, -3f);
		this.point[1] = Vec3.Set(3f, 3f, -5f);
		this.point[2] = Vec3.Set(5f, 1f, -3.5f);
		this.point[3] = Vec3.Set(3f, 1f, -2f);
		this.point[4] = Vec3.Set(5f, 1f, 0f);
		this.point[5] = Vec3.Set(3.5f, 2f, 2f);
		this.point[6] = Vec3.Set(4f, 2f, 5f);
		this.point[7] = Vec3.Set(7.5f, 0f, 3.5f);
		this.point[8] = Vec3.Set(8.5f, 3f, 5f);
		this.point[9] = Vec3.Set(7f, 2.5f, 7f);
		this.point[10] = Vec3.Set(5f, 2f, 8f);
		this.point[11] = Vec3.Set(2f, 2f, 7.5f);
		this.point[12] = Vec3.Set(-1f, 0f, 9f);
		this.point[13] = Vec3.Set(-2f, 0f, 6.5f);
		this.point[14] = Vec3.Set(0f, 2f, 4.5f);
		this.point[15] = Vec3.Set(-1f, 4f, 2.5f);
		this.point[16] = Vec3.Set(-1f, 4.5f, 0.5f);
		this.point[17] = Vec3.Set(-2f, 2f, -2f);
		this.point[18] = Vec3.Set(0f, 3f, -3f);
		this.point[19] = Vec3.Set(3f, 3f, -5f);
		// The z scale is -160, which mirrors the layout along z. Point[0] (0,3,-3) becomes
		// (0,210,480), is then multiplied by COURSE_SCALE, and gets 25 added to y.
		Course.ScaleVector(this.point, Vec3.Set(160f, 70f, -160f), Course.NUM_POINT);
		Course.ScaleVector(this.point, Vec3.Set(Course.COURSE_SCALE, Course.COURSE_SCALE, Course.COURSE_SCALE), Course.NUM_POINT);
		Course.AddVector(this.point, Vec3.Set(0f, 25f, 0f), Course.NUM_POINT);
		this.CalcCenter();
		Course.DefineSvec(this.point, this.slpot, Course.NUM_POINT);
		this.angk[0] = 0f;
		this.angk[1] = -20f;
		this.angk[2] = -90f;
		this.angk[3] = 110f;
		this.angk[4] = -90f;
		this.angk[5] = 60f;
		this.angk[6] = 70f;
		this.angk[7] = -100f;
		this.angk[8] = 20f;
		this.angk[9] = -30f;
		this.angk[10] = -10f;
		this.angk[11] = 50f;
		this.angk[12] = -120f;
		this.angk[13] = -40f;
		this.angk[14] = 60f;
		this.angk[13] = -40f;
		this.angk[15] = 20f;
		this.angk[16] = -50f;
		this.angk[17] = 0f;
		// angk[18] and angk[19] repeat angk[0] and angk[1] (0 and -20) for the wrap segments.
		this.angk[18] = 0f;
		this.angk[19] = -20f;
		// The factor is negated here, to go with the mirrored z scale. So 110 becomes about -1.919
		// and -90 becomes about 1.57.
		Course.ScaleAngle(this.angk, -0.017444445f, Course.NUM_POINT);
		Course.AddAngle(this.angk, 0f, Course.NUM_POINT);
		Course.DefineSang(this.angk, this.angs, Course.NUM_POINT);
		Course.AutoCourseTexture(this.pnum, this.texnum);
		// Road types and land settings cover indices 0 to 19, including the wrap segments.
		this.InputType(0, Course.RoadType.R_WAL1);
		this.InputLand(0, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(1, Course.RoadType.R_WAL2);
		this.InputLand(1, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(2, Course.RoadType.R_WAL2);
		this.InputLand(2, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(3, Course.RoadType.R_WAL1);
		this.InputLand(3, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(4, Course.RoadType.R_WAL1);
		this.InputLand(4, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(5, Course.RoadType.R_WAL2);
		this.InputLand(5, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(6, Course.RoadType.R_WAL1);
		this.InputLand(6, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(7, Course.RoadType.R_WAL1);
		this.InputLand(7, 18f, 14f, 0f, 0f, 0.3f, 0.2f);
		this.InputType(8, Course.RoadType.R_WAL2);
		this.InputLand(8, 14f, 10f, 0f, 0f, 0.2f, 0.1f);
		this.InputType(9, Course.RoadType.R_NONE);
		this.InputLand(9, 10f, 18f, 0f, 0f, 0f, 0f);
		this.InputType(10, Course.RoadType.R_WAL2);
		this.InputLand(10, 18f, 12f, 0f, 5f, 0.3f, 0.3f);
		this.InputType(11, Course.RoadType.R_WAL2);
		this.InputLand(11, 18f, 18f, 0f, 0f, 0.5f, 0.5f);
		this.InputType(12, Course.RoadType.R_WAL2);
		this.InputLand(12, 18f, 18f, 0f, 0f, 0.5f, 0.5f);
		this.InputType(13, Course.RoadType.R_WAL2);
		this.InputLand(13, 18f, 12f, 0f, 8f, 0.5f, 0.3f);
		this.InputType(14, Course.RoadType.R_WAL2);
		this.InputLand(14, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(15, Course.RoadType.R_WAL2);
		this.InputLand(15, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(16, Course.RoadType.R_TUNN);
		this.InputLand(16, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(17, Course.RoadType.R_WAL2);
		this.InputLand(17, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(18, Course.RoadType.R_WAL1);
		this.InputLand(18, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(19, Course.RoadType.R_WAL2);
		this.InputLand(19, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		// As in course 222, widths are scaled by 1.28 only after all land entries exist. So the 14
		// and 10 used around segment 8 become 17.92 and 12.8.
		Course.ScaleWidth(this.width1, 1.28f, Course.NUM_POINT);
		Course.ScaleWidth(this.width2, 1.28f, Course.NUM_POINT);
		this.DefineLength();
		this.DefineFallLimit();
		this.DefineDiv();
		this.DefineTexture();
		this.effect.Clear();
		this.effect.Build(8.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(8.95f, 1f, Effect.Position.Center, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Build(6f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(13.9f, 0.7f, Effect.Position.Center, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Build(15.8f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(17.3f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		// Single region effect at point index 9, paired with a Param Rv at 9.9.
		Rv rv = Rv.Set(9, 0.2f, 0f, 12f);
		Vec3 size = Vec3.Set(30f, 12f, 2f);
		this.effect.Build(rv, size, Effect.State.Spec);
		this.effect.Param(150, 150, Rv.Set(9.9f, 0f, 20f), 0.4f);
		this.effect.Optimize(this);
		int NB = 0;
		float[] blpos = new float[2];
		this.Auto_Build(Course.DEFAULT_BLD, NB, blpos);
		// Eleven gates. The three close groups at 4.1–4.9, 9.2–9.8 and 12.5–13.3 all use type 2,
		// and the lone gates at 7.8 and 15.6 use type 0.
		int nGATE = 11;
		float[] gptn = new float[11]
		{
			4.1f,
			4.5f,
			4.9f,
			7.8f,
			9.2f,
			9.5f,
			9.8f,
			12.5f,
			12.9f,
			13.3f,
			15.6f
		};
		int[] gtyp = new int[11]
		{
			2,
			2,
			2,
			0,
			2,
			2,
			2,
			2,
			2,
			2,
			0
		};
		this.Auto_Gate(nGATE, gptn, gtyp);
		// Start offset is -50 here, the opposite sign of course 222.
		this.start_pos = this.CalcStartPos(-50f);
		this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
		// Basis time inputs for this course, fed to the same calculation as the others.
		this.basis_tim = this.CalcBasisTim(5030, 4288);
	}

	/// <summary>
	/// Builds course 224: the same pipeline again, with 18 points, a mirrored z axis, angles that
	/// climb past a full turn, and side-placed effects.
	/// </summary>
	private void CourseDef224()
	{
		this.pnum = 18;
		Rv.SetLimit(this.pnum);
		// These points span a wider grid than the other two courses, so smaller scale factors are
		// used below.
		this.point[0] = Vec3.Set(-8f, 0f, 0f);
		this.point[1] = Vec3.Set(-4f, 8f, -5f);
		this.point[2] = Vec3.Set(2f, 2f, -5f);
		this.point[3] = Vec3.Set(7f, 1f, 4f);
		this.point[4] = Vec3.Set(6f, 9f, 10f);
		this.point[5] = Vec3.Set(11f, 2f, 10f);
		this.point[6] = Vec3.Set(10f, 1f, 5f);
		this.point[7] = Vec3.Set(13f, 0f, 3f);
		this.point[8] = Vec3.Set(18f, 4f, 7f);
		this.point[9] = Vec3.Set(21f, 1f, 0f);
		this.point[10] = Vec3.Set(14f, 6f, 0f);
		this.point[11] = Vec3.Set(11f, 2f, -4f);
		this.point[12] = Vec3.Set(6f, 8f, -1f);
		this.point[13] = Vec3.Set(0f, 8f, 3f);
		this.point[14] = Vec3.Set(0f, 0f, 9f);
		this.point[15] = Vec3.Set(-6f, 2f, 6f);
		this.point[16] = Vec3.Set(-11f, 2f, 9f);
		this.point[17] = Vec3.Set(-12f, 5f, 4f);
		// point[18] and point[19] copy point[0] and point[1] to close the loop.
		this.point[18] = Vec3.Set(-8f, 0f, 0f);
		this.point[19] = Vec3.Set(-4f, 8f, -5f);
		// The z axis is mirrored again. Point[4] (6,9,10) becomes (540,540,-900) before
		// COURSE_SCALE is applied and 15 is added to y.
		Course.ScaleVector(this.point, Vec3.Set(90f, 60f, -90f), Course.NUM_POINT);
		Course.ScaleVector(this.point, Vec3.Set(Course.COURSE_SCALE, Course.COURSE_SCALE, Course.COURSE_SCALE), Course.NUM_POINT);
		Course.AddVector(this.point, Vec3.Set(0f, 15f, 0f), Course.NUM_POINT);
		this.CalcCenter();
		Course.DefineSvec(this.point, this.slpot, Course.NUM_POINT);
		// These angles keep rising instead of wrapping back to small values. angk[18] is angk[0]
		// plus 360, and angk[19] is angk[1] plus 360, so the closing entries continue that rising
		// sequence.
		this.angk[0] = 0f;
		this.angk[1] = 20f;
		this.angk[2] = -50f;
		this.angk[3] = 0f;
		this.angk[4] = 140f;
		this.angk[5] = -20f;
		this.angk[6] = 0f;
		this.angk[7] = -90f;
		this.angk[8] = 0f;
		this.angk[9] = 70f;
		this.angk[10] = 0f;
		this.angk[11] = 90f;
		this.angk[12] = 180f;
		this.angk[13] = 180f;
		this.angk[14] = 270f;
		this.angk[15] = 360f;
		this.angk[16] = 360f;
		this.angk[17] = 380f;
		this.angk[18] = 360f;
		this.angk[19] = 380f;
		// With the negative factor, 380 becomes about -6.629 and 180 about -3.14.
		Course.ScaleAngle(this.angk, -0.017444445f, Course.NUM_POINT);
		Course.AddAngle(this.angk, 0f, Course.NUM_POINT);
		Course.DefineSang(this.angk, this.angs, Course.NUM_POINT);
		Course.AutoCourseTexture(this.pnum, this.texnum);
		this.InputType(0, Course.RoadType.R_WAL2);
		this.InputLand(0, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(1, Course.RoadType.R_WAL1);
		this.InputLand(1, 18f, 10f, 0f, 0f, 0.3f, 0.2f);
		this.InputType(2, Course.RoadType.R_WAL1);
		this.InputLand(2, 10f, 18f, 0f, 0f, 0.2f, 0.4f);
		this.InputType(3, Course.RoadType.R_WAL2);
		this.InputLand(3, 18f, 18f, 0f, 0f, 0.4f, 0.4f);
		this.InputType(4, Course.RoadType.R_WAL2);
		this.InputLand(4, 18f, 12f, 0f, 0f, 0.4f, 0.3f);
		this.InputType(5, Course.RoadType.R_WAL2);
		this.InputLand(5, 12f, 12f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(6, Course.RoadType.R_WAL1);
		this.InputLand(6, 12f, 18f, 0f, 0f, 0.3f, 0.4f);
		this.InputType(7, Course.RoadType.R_WAL2);
		this.InputLand(7, 18f, 18f, 0f, 0f, 0.4f, 0.4f);
		this.InputType(8, Course.RoadType.R_WAL1);
		this.InputLand(8, 18f, 25f, 0f, 0f, 0.4f, 0.5f);
		this.InputType(9, Course.RoadType.R_WAL2);
		this.InputLand(9, 25f, 18f, 0f, 0f, 0.5f, 0.4f);
		this.InputType(10, Course.RoadType.R_WAL1);
		this.InputLand(10, 18f, 12f, 0f, 0f, 0.4f, 0.3f);
		this.InputType(11, Course.RoadType.R_WAL2);
		this.InputLand(11, 12f, 12f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(12, Course.RoadType.R_WAL1);
		this.InputLand(12, 18f, 18f, -5f, 0f, 0.5f, 0.5f);
		this.InputType(13, Course.RoadType.R_WAL2);
		this.InputLand(13, 18f, 18f, 0f, 0f, 0.5f, 0.5f);
		this.InputType(14, Course.RoadType.R_WAL1);
		this.InputLand(14, 18f, 18f, 0f, 5f, 0.5f, 0.5f);
		this.InputType(15, Course.RoadType.R_TUNN);
		// The only tunnel segment on this course. It is narrower (12) and has nonzero values in
		// both offset slots (-2 and 3).
		this.InputLand(15, 12f, 12f, -2f, 3f, 0.5f, 0.5f);
		this.InputType(16, Course.RoadType.R_WAL2);
		this.InputLand(16, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(17, Course.RoadType.R_WAL2);
		this.InputLand(17, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(18, Course.RoadType.R_WAL2);
		this.InputLand(18, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		this.InputType(19, Course.RoadType.R_WAL2);
		this.InputLand(19, 18f, 18f, 0f, 0f, 0.3f, 0.3f);
		// Land settings here reach index 20.
		this.InputType(20, Course.RoadType.R_WAL2);
		this.InputLand(20, 18f, 10f, 0f, 0f, 0.3f, 0.2f);
		Course.ScaleWidth(this.width1, 1.28f, Course.NUM_POINT);
		Course.ScaleWidth(this.width2, 1.28f, Course.NUM_POINT);
		this.DefineLength();
		this.DefineFallLimit();
		this.DefineDiv();
		this.DefineTexture();
		this.effect.Clear();
		// Two Lev2 entries share position 0.5, one on the left and one on the right. Later Lev1
		// entries alternate between the left and right sides from 10.8 to 11.7.
		this.effect.Build(0.5f, 0.25f, Effect.Position.Left, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Build(0.5f, 0.25f, Effect.Position.Right, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Build(1.8f, 0.6f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(2.1f, 0.6f, Effect.Position.Center, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(7.9f, 0.6f, Effect.Position.Right, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(10.8f, 0.6f, Effect.Position.Left, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(11.1f, 0.6f, Effect.Position.Right, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(11.4f, 0.6f, Effect.Position.Left, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		this.effect.Build(11.7f, 0.6f, Effect.Position.Right, Effect.State.Lev1);
		this.effect.Param(18, 80, Effect.SpdVec);
		// This course has no region-style Spec effects, so Optimize follows the last Build/Param
		// pair directly.
		this.effect.Build(15.95f, 0.6f, Effect.Position.Center, Effect.State.Lev2);
		this.effect.Param(18, 80, Effect.JmpVec);
		this.effect.Optimize(this);
		int NB = 0;
		float[] blpos = new float[2];
		this.Auto_Build(Course.DEFAULT_BLD, NB, blpos);
		// Gate count and both arrays have 11 entries each. Types here use 0, 1 and 2, with type 2
		// used for the clustered positions 3 to 3.8 and 9 to 10.
		int nGATE = 11;
		float[] gptn = new float[11]
		{
			2.1f,
			3f,
			3.8f,
			5.1f,
			7.3f,
			9f,
			9.5f,
			10f,
			11.9f,
			14.2f,
			14.8f
		};
		int[] gtyp = new int[11]
		{
			1,
			2,
			2,
			1,
			0,
			2,
			2,
			2,
			1,
			0,
			0
		};
		this.Auto_Gate(nGATE, gptn, gtyp);
		// The largest start offset of the three courses, at -100.
		this.start_pos = this.CalcStartPos(-100f);
		this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
		// Basis time inputs are higher here than for courses 222 and 223.
		this.basis_tim = this.CalcBasisTim(6770, 5795);
	}
}
