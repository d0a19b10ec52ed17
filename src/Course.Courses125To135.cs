/*
 * Builds seven courses, one per method, by filling the Course's shared tables from inline
 * per-point arrays and then deriving the rest in a fixed order. Control-point positions go into
 * point, wrapped to NS + 2 slots and scaled, and then feed CalcCenter and DefineSvec. Bank values
 * go into angk and feed DefineSang, and guard codes, widths and heights are written per slot
 * through InputType and InputLand. The argument-free Define steps follow, then the effect list is
 * cleared, rebuilt and optimized, Auto_Build and Auto_Gate run, and start_pos, rival_top and
 * basis_tim are computed last. Later steps either take earlier results as arguments or run only
 * after the tables are filled, so the call order inside each method should be kept.
 */
using UnityEngine;

public partial class Course : MonoBehaviour
{
    /// <summary>
    /// Course 125 has 17 control points and no banking. A 100-wide stretch over entries 10 to 14 is
    /// framed by raised type-2 points at entries 9 and 15, and the course also gets five speed
    /// effects and six gates.
    /// </summary>
    private void CourseDef125()
    {
        // NS is the control-point count. pos_x, pos_y, pos_z, theta, typ and the width and height
        // tables must each hold at least NS entries: a shorter table throws
        // IndexOutOfRangeException in the % NS lookups, and entries past NS are never read.
        int NS = 17;
        float[] pos_x = new float[] { -2f, -1f, -1f, 2f, 4f, 7f, 6f, 9f, 8f, 6.1f, 6f, 5.9f, 4f, 2.1f, 2f, 1.9f, 0f };
        float[] pos_y = new float[] { 3f, 3f, 2f, 3f, 4f, 3.5f, 3.5f, 4f, 5f, 5f, 3f, 1f, 1f, 1f, 3f, 5f, 5f };
        float[] pos_z = new float[] { 1f, 5f, 7f, 6f, 8f, 8f, 5f, 2f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
        // theta is left all zero, so every angk slot is zero going into ClassicAngle.
        float[] theta = new float[17];
        // typ holds one guard code per entry, and each code passes through ClassicGuard before
        // InputType stores it.
        int[] typ = new int[] { 5, 4, 4, 4, 4, 4, 4, 4, 4, 2, 0, 0, 1, 0, 0, 2, 5 };
        // pnum is set first because Rv.SetLimit and AutoCourseTexture both receive it.
        pnum = NS;
        Rv.SetLimit(pnum);
        // The loop fills NS + 2 slots, so point, angk and the per-point land arrays must hold at
        // least pnum + 2 entries.
        for (int i = 0; i < NS + 2; i++)
        {
            // Index (i + NS - 1) % NS shifts the table by one, so point[0] takes the last entry,
            // point[1] the first and point[NS + 1] the second; the two extra slots repeat the
            // wrap-around so code reading a point's neighbours needs no modulo. With NS = 17, i =
            // 0 reads entry 16 and i = 18 reads entry 1.
            point[i].x = pos_x[(i + NS - 1) % NS] * 1400f;
            // Worked example: point[1] takes entry 0, giving x = -2 × 1400 = -2800, y = 3 × 1200 +
            // 100 = 3700 and z = 1 × 1800 = 1800, before CLASSIC_SCALE and COURSE_SCALE are
            // applied.
            point[i].y = pos_y[(i + NS - 1) % NS] * 1200f + 100f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1800f;
        }
        // The scales and the zero offset are applied to all NUM_POINT slots, not just NS + 2, so
        // every slot is affected whether or not this course filled it.
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        // CalcCenter runs and DefineSvec receives the point table only after both scales and the
        // offset, so they work from final positions.
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            angk[j] = theta[(j + NS - 1) % NS];
        }
        // ClassicAngle receives NS, unlike the scale, offset and DefineSang calls around it, which
        // all receive NUM_POINT.
        ClassicAngle(angk, NS);
        // Every course here passes the same factor, so an angk of 90 becomes 90 × 0.017444445 ≈
        // 1.570.
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        // wid1 and wid2 are the two width values InputLand gets per slot, and here they match.
        // Entries 9 and 15, which step between 250 and 100, are also the two entries with height
        // 100 and guard code 2.
        float[] wid1 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 150f, 100f, 100f, 100f, 100f, 100f, 150f, 250f };
        float[] wid2 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 150f, 100f, 100f, 100f, 100f, 100f, 150f, 250f };
        float[] height1 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 100f, 0f };
        float[] height2 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 100f, 0f };
        for (int k = 0; k < NS + 2; k++)
        {
            // The guard and land tables use k % NS with no shift, unlike points and angles, so
            // slot k takes entry k here but entry k - 1 in the point tables. Slots NS and NS + 1
            // repeat entries 0 and 1.
            InputType(k, ClassicGuard(typ[k % NS]));
            // Worked example: k = 9 passes 150 × CLASSIC_WIDTH for both widths and 100 ×
            // CLASSIC_HEIGHT for both heights.
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        // Both width tables are given a factor of 1 over all NUM_POINT slots, after the land loop
        // has written the first NS + 2.
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        // These four calls take no arguments, so any input they use comes from instance state.
        // Keep them after the point, angle and land steps, and in this order.
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        // Clear comes before the first Build, and each Build below is followed by exactly one
        // Param call.
        effect.Clear();
        // All five entries share a width of 0.4, the centre position, level 1 and Param(18, 80)
        // with the speed vector; only the first value, the position, differs.
        effect.Build(0.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(1.2f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(4.2f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(6.6f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(7.3f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);

        // Optimize is called once, after the last Build/Param pair and before Auto_Build.
        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        // line is 0 and inside holds two zeros; both are passed to Auto_Build together with
        // DEFAULT_BLD.
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 6;
        // Gate positions use the same course-unit scale as the effect positions, and espos and
        // evtype must each hold NE entries.
        float[] espos = new float[] { 4f, 5.1f, 5.3f, 5.5f, 6.5f, 8.1f };
        int[] evtype = new int[] { 2, 0, 0, 0, 1, 2 };
        // ClassicGate receives evtype before Auto_Gate does. Arrays are passed by reference, so
        // anything ClassicGate writes into evtype is what Auto_Gate sees.
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        // rival_top is computed from start_pos, so this line must stay after the start position is
        // set.
        rival_top = CalcRivalPos(start_pos, 0f);

        // basis_tim is set last, after points, land, effects and gates are in place, with both
        // arguments 0.
        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 126 has eight control points with banking up to a theta of 90. Raised type-2 points
    /// at entries 4 and 6 narrow to 50 on their second width, and the course also gets a right-side
    /// jump effect, one effect placed by a three-value position, and three gates.
    /// </summary>
    private void CourseDef126()
    {
        int NS = 8;
        float[] pos_x = new float[] { 0f, 5f, 5f, 0f, 0f, 0f, -5f, -5f };
        // Height uses a small factor of 50 with a base of 300. Entry 4 (18) gives 18 × 50 + 300 =
        // 1200, and entry 6 (0) gives 300.
        float[] pos_y = new float[] { 5f, 10f, 10f, 15f, 18f, 15f, 0f, 5f };
        float[] pos_z = new float[] { 0f, 0f, 5f, 5f, 0f, -5f, -5f, 0f };
        float[] theta = new float[] { 0f, 30f, 60f, 90f, 0f, -90f, -90f, 0f };
        int[] typ = new int[] { 1, 0, 0, 0, 2, 0, 2, 0 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 1320f;
            point[i].y = pos_y[(i + NS - 1) % NS] * 50f + 300f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1100f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // The -1.5 multiplier flips and enlarges theta. Entry 3 (90) lands in angk[4] as -135,
            // which ScaleAngle's factor turns into about -2.355.
            angk[j] = -1.5f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 300f, 300f, 300f, 300f, 200f, 300f, 200f, 300f };
        // wid2 drops to 50 where wid1 is 200, at entries 4 and 6. These are the same entries that
        // have height 100 and guard code 2, so keep all four tables in step when editing a point.
        float[] wid2 = new float[] { 300f, 300f, 300f, 300f, 50f, 300f, 50f, 300f };
        float[] height1 = new float[] { 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f };
        float[] height2 = new float[] { 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f };
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        effect.Clear();
        // This pad is wider (0.8) than the others.
        effect.Build(0.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        // This entry sits on the right side at level 2, and its Param call uses the jump vector
        // instead of the speed vector.
        effect.Build(1.5f, 0.4f, Effect.Position.Right, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(3.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        // This Build overload takes the result of Rv.Set(4.5, 0, 1) and a Vec3 of (8, 5, 2) in
        // place of a position, width and side.
        effect.Build(Rv.Set(4.5f, 0f, 1f), Vec3.Set(8f, 5f, 2f), Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(5.9f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);

        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 3;
        float[] espos = new float[] { 4.2f, 4.4f, 4.6f };
        // evtype starts as three zeros before ClassicGate sees it. The gate positions 4.2 to 4.6
        // bracket the 4.5 passed to Rv.Set for the jump entry above.
        int[] evtype = new int[3];
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 131 has 17 low control points, guard codes alternating between 4 and 1 over entries 4
    /// to 10, uniform 250 widths and no raised land, along with five effects and one gate.
    /// </summary>
    private void CourseDef131()
    {
        int NS = 17;
        float[] pos_x = new float[] { 0f, -2f, -4f, -5f, -3f, -2f, -1f, 0f, 1f, 2f, 3f, 5f, 7f, 7f, 4f, 3f, 2f };
        float[] pos_y = new float[] { 2f, 0f, 3f, 0f, 2f, 0f, 1f, 0f, 1f, 0f, 1f, 0f, 1f, 3f, 1f, 2f, 0f };
        float[] pos_z = new float[] { -3f, -1f, -2f, 1f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 4f, 2f, -1f, -3f, -3f, -3f };
        float[] theta = new float[] { 0f, 5f, -2f, -2f, -4f, 3f, 5f, -4f, 4f, -3f, 5f, 0f, -5f, 8f, -3f, 0f, 0f };
        int[] typ = new int[] { 0, 0, 0, 0, 4, 1, 4, 1, 4, 1, 4, 0, 0, 0, 0, 0, 0 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 1800f;
            // pos_y stays between 0 and 3, so this mapping gives heights from 150 to 3 × 400 + 150
            // = 1350 before scaling.
            point[i].y = pos_y[(i + NS - 1) % NS] * 400f + 150f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1800f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // theta is multiplied by -8. Entry 13 (8) lands in angk[14] as -64, about -1.116 after
            // ScaleAngle.
            angk[j] = -8f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f };
        float[] wid2 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f };
        // height1 and height2 are all zero, so every slot gets zero height from InputLand.
        float[] height1 = new float[17];
        float[] height2 = new float[17];
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        effect.Clear();
        effect.Build(0.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        // This is the only level-2 jump entry in this course; the others are centre, level-1 speed
        // entries.
        effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(12.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(13.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(14.3f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);

        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 1;
        float[] espos = new float[] { 1.8f };
        // The single gate uses type 2 at position 1.8.
        int[] evtype = new int[] { 2 };
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 132 has 16 control points, banking from theta × 10, guard codes 5 plus one code 6,
    /// and uniform 200 widths. It also gets six speed effects, one special effect and four gates.
    /// </summary>
    private void CourseDef132()
    {
        int NS = 16;
        float[] pos_x = new float[] { 1f, -2f, -4f, -8f, -6f, -7f, -5f, -3f, 0f, 3f, 6f, 7f, 10f, 10f, 7f, 5f };
        float[] pos_y = new float[] { 2f, 0f, 2f, 4f, 3f, 2f, 0f, 1f, 1f, 3f, 0f, 2f, 2f, 3f, 1f, 1f };
        float[] pos_z = new float[] { -5f, -5f, -7f, -6f, 0f, 4f, 8f, 5f, 7f, 6f, 7f, 5f, 2f, -2f, -2f, -4f };
        float[] theta = new float[] { 0f, 5f, 7f, 9f, 15f, 7f, 11f, 0f, -8f, -9f, -10f, -8f, -9f, -9f, -6f, 0f };
        // typ has one code 6, at entry 7; all other entries are 0 or 5.
        int[] typ = new int[] { 0, 0, 5, 5, 0, 5, 0, 6, 0, 5, 0, 0, 5, 5, 0, 0 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 1000f;
            // Entry 13 (3) gives 3 × 100 + 300 = 600, and entries with pos_y 0 sit at the 300
            // base.
            point[i].y = pos_y[(i + NS - 1) % NS] * 100f + 300f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1000f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // Entry 4 (15) lands in angk[5] as 150, about 2.617 after ScaleAngle; this is the
            // largest magnitude in the course.
            angk[j] = 10f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f };
        float[] wid2 = new float[] { 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f, 200f };
        float[] height1 = new float[16];
        float[] height2 = new float[16];
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        effect.Clear();
        effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(4.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(5.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(9.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(11.6f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        // This special entry is built last even though its position of 6.95 falls between earlier
        // ones, and it is wider (0.9). Its Param call has a different shape: two values of 160, an
        // Rv.Set result, and 1.2.
        effect.Build(6.95f, 0.9f, Effect.Position.Center, Effect.State.Spec);
        effect.Param(160, 160, Rv.Set(7.7f, 0f, 15f), 1.2f);

        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 4;
        // Three type-0 gates at 7.2, 7.5 and 7.8 follow the special entry at 6.95, and a type-1
        // gate sits at 13.2.
        float[] espos = new float[] { 7.2f, 7.5f, 7.8f, 13.2f };
        int[] evtype = new int[] { 0, 0, 0, 1 };
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 133 has 16 control points with tall peaks and a 100-wide middle section entered and
    /// left through single-entry width steps. It also gets level-1 and level-2 effects and one
    /// gate.
    /// </summary>
    private void CourseDef133()
    {
        int NS = 16;
        float[] pos_x = new float[] { 0f, 3f, 5f, 8f, 5f, 2f, 0f, -2f, -4f, -5.5f, -7f, -8.5f, -9f, -7f, -4f, -3f };
        float[] pos_y = new float[] { 2f, 0f, 2f, 1f, 0f, 5f, 4f, 9f, 12f, 2f, 7f, 3f, 0f, 1f, 1f, 1f };
        float[] pos_z = new float[] { 5f, 6f, 5f, 1f, -2f, 0f, 0f, 0f, 0f, 1f, 2f, 3f, 6f, 9f, 10f, 7f };
        float[] theta = new float[] { 0f, 5f, 2f, -3f, -1f, 1f, 2f, -1f, -4f, -2f, 1f, 0f, -4f, 1f, 3f, 1f };
        int[] typ = new int[] { 5, 0, 0, 0, 4, 4, 4, 4, 5, 4, 4, 4, 0, 0, 0, 5 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 1500f;
            // Entry 8 (12) gives 12 × 500 + 200 = 6200, the highest point, and entry 12 (0) gives
            // 200.
            point[i].y = pos_y[(i + NS - 1) % NS] * 500f + 200f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1500f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // Entry 1 (5) lands in angk[2] as -50, about -0.872 after ScaleAngle.
            angk[j] = -10f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 100f, 100f, 100f, 100f, 100f, 100f, 250f, 250f, 250f, 250f };
        // wid2 changes one entry earlier than wid1. Entry 5 has 250 then 100, entries 6 to 10 are
        // 100 in both tables, and entry 11 has 100 then 250.
        float[] wid2 = new float[] { 250f, 250f, 250f, 250f, 250f, 100f, 100f, 100f, 100f, 100f, 100f, 250f, 250f, 250f, 250f, 250f };
        float[] height1 = new float[16];
        float[] height2 = new float[16];
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        effect.Clear();
        effect.Build(0.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        // This entry is on the right side at level 2 with the jump vector, like the second entry
        // in course 126.
        effect.Build(1.5f, 0.5f, Effect.Position.Right, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(4.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(12.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(13.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);

        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 1;
        float[] espos = new float[] { 2.8f };
        int[] evtype = new int[] { 2 };
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 134 has 14 control points with no banking and a 150-wide stretch built with the same
    /// one-entry width step as course 133. It gets six effects and no gates.
    /// </summary>
    private void CourseDef134()
    {
        int NS = 14;
        float[] pos_x = new float[] { 0f, 5f, 8f, 11f, 8f, 8f, 4f, 1f, -2f, -5f, -8f, -11f, -7f, -3f };
        float[] pos_y = new float[] { 1f, 1f, 5f, 3f, 6f, 9f, 5f, 7f, 2f, 5f, 1f, 2f, 4f, 1f };
        float[] pos_z = new float[] { 5f, 5f, 7f, 3f, 0f, -4f, -4f, -4f, -4f, -4f, -4f, 0f, 4f, 2f };
        float[] theta = new float[14];
        int[] typ = new int[] { 0, 0, 5, 0, 0, 5, 0, 0, 0, 0, 0, 0, 0, 0 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 900f;
            // The offset here is negative. Entry 0 (1) gives 1 × 800 - 600 = 200, the peak entry 5
            // (9) gives 6600, and no entry goes below 200 because pos_y is never under 1.
            point[i].y = pos_y[(i + NS - 1) % NS] * 800f - 600f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 900f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // theta is all zero, so despite the -1 multiplier every angk slot is zero before
            // ClassicAngle.
            angk[j] = -1f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 250f, 150f, 150f, 150f, 150f, 250f, 250f, 250f };
        // Entry 6 has 250 then 150 and entry 10 has 150 then 250, with entries 7 to 9 at 150 in
        // both tables.
        float[] wid2 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 150f, 150f, 150f, 150f, 250f, 250f, 250f, 250f };
        float[] height1 = new float[14];
        float[] height2 = new float[14];
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        effect.Clear();
        // The first entry is wider (0.8), matching the first entry in course 126.
        effect.Build(0.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(1.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(6.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);
        effect.Build(7.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
        effect.Param(18, 80, Effect.JmpVec);
        effect.Build(8.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
        effect.Param(18, 80, Effect.SpdVec);

        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        // NE is zero, so no gates are placed, but the arrays still have length 1 rather than
        // zero.
        int NE = 0;
        float[] espos = new float[1];
        int[] evtype = new int[1];
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }

    /// <summary>
    /// Course 135 has 17 control points with heavy banking over its second half and raised type-2
    /// points at entries 6, 8 and 12. A lifted narrow section covers entries 14 to 16, and the
    /// course gets no effects and one gate.
    /// </summary>
    private void CourseDef135()
    {
        int NS = 17;
        float[] pos_x = new float[] { 0f, 4f, 7f, 5f, 6f, 2f, -2f, -2f, 2f, 2f, -2f, -5f, -7f, -6f, -9f, -5f, -2f };
        float[] pos_y = new float[] { 0f, 1f, 3f, 2f, 4f, 4f, 0f, 5f, 5f, 0f, 1f, 0f, 3f, 1f, 4f, 2f, 0f };
        float[] pos_z = new float[] { 6f, 7f, 4f, 1f, -3f, -4f, -4f, -3f, -3f, -2f, -2f, -5f, -2f, 0f, 3f, 7f, 5f };
        float[] theta = new float[] { 0f, 0f, -5f, 2f, -3f, 0f, 1f, -18f, -18f, -36f, -36f, -36f, -33f, -36f, -38f, -36f, -36f };
        int[] typ = new int[] { 4, 4, 4, 4, 4, 4, 2, 4, 2, 4, 0, 0, 2, 0, 0, 0, 4 };
        pnum = NS;
        Rv.SetLimit(pnum);
        for (int i = 0; i < NS + 2; i++)
        {
            point[i].x = pos_x[(i + NS - 1) % NS] * 1200f;
            // Entry 4 (4) gives 4 × 800 + 200 = 3400.
            point[i].y = pos_y[(i + NS - 1) % NS] * 800f + 200f;
            point[i].z = pos_z[(i + NS - 1) % NS] * 1200f;
        }
        ScaleVector(point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
        ScaleVector(point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
        AddVector(point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
        CalcCenter();
        DefineSvec(point, slpot, NUM_POINT);
        for (int j = 0; j < NS + 2; j++)
        {
            // Entry 14 (-38) lands in angk[15] as 380, about 6.629 after ScaleAngle. Entries 9 to
            // 16 all give 330 or more.
            angk[j] = -10f * theta[(j + NS - 1) % NS];
        }
        ClassicAngle(angk, NS);
        ScaleAngle(angk, 0.017444445f, NUM_POINT);
        AddAngle(angk, 0f, NUM_POINT);
        DefineSang(angk, angs, NUM_POINT);
        AutoCourseTexture(pnum, texnum);
        float[] wid1 = new float[] { 300f, 300f, 300f, 300f, 300f, 300f, 200f, 300f, 200f, 300f, 300f, 300f, 200f, 300f, 300f, 120f, 120f };
        float[] wid2 = new float[] { 300f, 300f, 300f, 300f, 300f, 300f, 200f, 300f, 200f, 300f, 300f, 300f, 200f, 300f, 120f, 120f, 300f };
        float[] height1 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 0f };
        // At entries 14 and 15, height1 is 0 while height2 is 300, and the widths narrow to 120,
        // with wid2 reaching it one entry before wid1. Entries 6, 8 and 12 have 200 width, 100
        // height and guard code 2.
        float[] height2 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f, 0f, 0f, 100f, 0f, 300f, 300f, 0f };
        for (int k = 0; k < NS + 2; k++)
        {
            InputType(k, ClassicGuard(typ[k % NS]));
            InputLand(k, wid1[k % NS] * CLASSIC_WIDTH, wid2[k % NS] * CLASSIC_WIDTH, height1[k % NS] * CLASSIC_HEIGHT, height2[k % NS] * CLASSIC_HEIGHT);
        }
        ScaleWidth(width1, 1f, NUM_POINT);
        ScaleWidth(width2, 1f, NUM_POINT);
        DefineLength();
        DefineFallLimit();
        DefineDiv();
        DefineTexture();

        // Clear is followed directly by Optimize with no Build calls, so this method adds no
        // effect entries for the course.
        effect.Clear();
        effect.Optimize(this);
        int line = 0;
        float[] inside = new float[2];
        Auto_Build(DEFAULT_BLD, line, inside);

        int NE = 1;
        // The single gate uses type 2 at position 2.9.
        float[] espos = new float[] { 2.9f };
        int[] evtype = new int[] { 2 };
        ClassicGate(NE, evtype);
        Auto_Gate(NE, espos, evtype);

        start_pos = CalcStartPos(0f);
        rival_top = CalcRivalPos(start_pos, 0f);

        basis_tim = CalcBasisTim(0, 0);
    }
}
