/*
 * Defines three race courses by filling shared fields of this Course instance: control points,
 * per-segment angles, road type and land values, widths, effect zones, buildings, gates, start and
 * rival positions and a basis time. Each course method writes the same fields in the same order,
 * so calling one replaces whatever an earlier call left there. Within a method, raw points are
 * scaled and shifted before CalcCenter and DefineSvec read them, angles are scaled before
 * DefineSang, and every segment is entered before the width scaling and the Define passes. Effect
 * zones are cleared, built in Build/Param pairs and then optimized, and start_pos is set before
 * rival_top because CalcRivalPos takes it.
 */
using UnityEngine;

public partial class Course : MonoBehaviour
{
    /// <summary>
    /// Course 214 is a 16-segment loop with its z axis mirrored; segments 8 and 9 have road type
    /// R_NONE and are approached by a jump zone and covered by two Spec zones.
    /// </summary>
    private void CourseDef214()
    {
        // pnum counts segments, but point, angk and the segment input are written up to index pnum
        // + 1, here 17.
        this.pnum = 16;
        // Called before any Rv.Set below, so the Rv positions built later in this method are
        // created after the limit is set to this course's pnum.
        Rv.SetLimit(this.pnum);
        this.point[0] = Vec3.Set(3, 1, 0);
        this.point[1] = Vec3.Set(3, 0, 4);
        this.point[2] = Vec3.Set(4, 1, 6.5F);
        this.point[3] = Vec3.Set(1, 2, 7.5F);
        this.point[4] = Vec3.Set(-2, 1, 5.5F);
        this.point[5] = Vec3.Set(-1, 0, 3);
        this.point[6] = Vec3.Set(-3.5F, 2, 2);
        this.point[7] = Vec3.Set(-6, 0, 3);
        this.point[8] = Vec3.Set(-7.5F, 1, 1);
        this.point[9] = Vec3.Set(-6.5F, 2, -1);
        this.point[10] = Vec3.Set(-5.5F, 2, -3);
        this.point[11] = Vec3.Set(-5.0F, 2, -4);
        this.point[12] = Vec3.Set(-2, 2, -6);
        this.point[13] = Vec3.Set(0, 4, -3.5F);
        this.point[14] = Vec3.Set(5, 0, -4);
        this.point[15] = Vec3.Set(6, 1, -1);
        // point[16] and point[17] repeat point[0] and point[1], so the last segment ends where the
        // first begins; if the first two points change, these two must change with them.
        this.point[16] = Vec3.Set(3, 1, 0);
        this.point[17] = Vec3.Set(3, 0, 4);
        // The negative z factor flips the sign of every z. For example, point[2] (4, 1, 6.5)
        // becomes (680, 68, -1105) before the COURSE_SCALE step.
        Course.ScaleVector(this.point, Vec3.Set(170.0F, 68.0F, -170.0F), Course.NUM_POINT);
        Course.ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), Course.NUM_POINT);
        // The y offset of 5 is added after both scalings, so COURSE_SCALE does not multiply it.
        Course.AddVector(this.point, Vec3.Set(0, 5, 0), Course.NUM_POINT);
        // CalcCenter runs after the last scale and offset, so it reads the points in their final
        // coordinates; DefineSvec uses them in the same state.
        this.CalcCenter();
        DefineSvec(this.point, this.slpot, Course.NUM_POINT);
        this.angk[0] = 0; // 0,1
        this.angk[1] = 0; // 1,2
        this.angk[2] = -25; // 2,3
        this.angk[3] = 0; // 3,4
        this.angk[4] = 50; // 4,5
        this.angk[5] = -60; // 5,6
        this.angk[6] = 0; // 6,7
        this.angk[7] = 60; // 7,8
        this.angk[8] = 0; // 8,9
        this.angk[9] = 0; // 9,10
        this.angk[10] = 0; // 10,11
        this.angk[11] = 0; // 11,12
        this.angk[12] = 0; // 12,13
        this.angk[13] = -50; // 13,14
        this.angk[14] = 90; // 14,15
        this.angk[15] = -40; // 15,16
        this.angk[16] = 0; // 16,17
        this.angk[17] = 0; // 17,18
        // Multiplies every entry by 0.017444445, so 90 becomes about 1.570 and -25 about -0.436;
        // the angle values above stay in the units the comments beside them use.
        Course.ScaleAngle(this.angk, 0.017444445F, Course.NUM_POINT);
        // An offset of 0 leaves the scaled angles as they are; DefineSang then reads angk only
        // after both steps.
        Course.AddAngle(this.angk, 0, Course.NUM_POINT);
        DefineSang(this.angk, this.angs, Course.NUM_POINT);
        
        // Segment textures are set up here, before the per-segment input; DefineTexture is called
        // only after all segments and widths are in place.
        AutoCourseTexture(this.pnum, this.texnum);
        this.InputType(0, Course.RoadType.R_WAL1);
        this.InputLand(0, 12, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(1, Course.RoadType.R_WAL2);
        // The side value at this end is 0.2, and the next segment starts with
        // the same value, so the two ends line up.
        this.InputLand(1, 18, 12, 0, 0, 0.3F, 0.2F);
        this.InputType(2, Course.RoadType.R_WAL1);
        this.InputLand(2, 12, 18, 0, 0, 0.2F, 0.3F);
        this.InputType(3, Course.RoadType.R_TUNN);
        this.InputLand(3, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(4, Course.RoadType.R_WAL1);
        this.InputLand(4, 18, 10, 0, 5, 0.3F, 0.2F);
        this.InputType(5, Course.RoadType.R_WAL2);
        this.InputLand(5, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(6, Course.RoadType.R_WAL2);
        this.InputLand(6, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(7, Course.RoadType.R_WAL2);
        // The side value drops to 0 at this end so it meets segments 8 and 9, which are R_NONE
        // with side values of 0.
        this.InputLand(7, 18, 12, 0, 0, 0.3F, 0);

        this.InputType(8, Course.RoadType.R_NONE);
        this.InputLand(8, 12, 18, 0, 0, 0, 0);
        this.InputType(9, Course.RoadType.R_NONE);
        this.InputLand(9, 18, 18, 0, 0, 0, 0);
        this.InputType(10, Course.RoadType.R_WAL3);
        // Segment 10 starts the R_WAL3 run at 0.5; segments 10 to 12 keep their side values
        // between 0.4 and 0.5.
        this.InputLand(10, 18, 12, 0, 0, 0.5F, 0.4F);
        this.InputType(11, Course.RoadType.R_WAL3);
        this.InputLand(11, 12, 12, 0, 0, 0.4F, 0.4F);
        this.InputType(12, Course.RoadType.R_WAL3);
        this.InputLand(12, 12, 18, 0, 0, 0.4F, 0.5F); 

        this.InputType(13, Course.RoadType.R_RAIL);
        // This R_RAIL segment takes 5 for both the fourth and fifth arguments and 0 for both side
        // values.
        this.InputLand(13, 18, 12, 5, 5, 0, 0);
        this.InputType(14, Course.RoadType.R_WAL2);
        this.InputLand(14, 24, 12, 0, 0, 0.3F, 0.3F);
        this.InputType(15, Course.RoadType.R_WAL1);
        this.InputLand(15, 12, 12, 0, 0, 0.3F, 0.3F);
        this.InputType(16, Course.RoadType.R_WAL1);
        // Segments 16 and 17 get the same type and land input as segments 0 and 1, matching the
        // repeated points.
        this.InputLand(16, 12, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(17, Course.RoadType.R_WAL2);
        this.InputLand(17, 18, 12, 0, 0, 0.3F, 0.2F);
        
        // Runs after every InputLand call. A factor of 1.28 turns a value of 18 into 23.04 and 12
        // into 15.36.
        ScaleWidth(this.width1, 1.28F, Course.NUM_POINT);
        ScaleWidth(this.width2, 1.28F, Course.NUM_POINT);
        // The Define passes come after the width scaling, so they work from the scaled values and
        // the completed segment input.
        this.DefineLength();
        this.DefineFallLimit();
        this.DefineDiv();
        this.DefineTexture();

        // Clearing first means a course definition starts with no zones left over from an earlier
        // call.
        this.effect.Clear();
        // Each Build is followed by the Param call for that zone, so the pairs must stay together
        // and in this order.
        this.effect.Build(0.4F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(2.8F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(4.4F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(5.6F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        // This Lev2 zone at 7.95 is just before segment 8, the first R_NONE segment. It is longer,
        // at 1.0, and uses JmpVec instead of SpdVec.
        this.effect.Build(7.95F, 1.0F, Effect.Position.Center, Effect.State.Lev2);
        this.effect.Param(18, 80, Effect.JmpVec);
        this.effect.Build(12.5F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        // Both Spec zones start on the R_NONE segments: this one at 0.2 along segment 8, and the
        // next one at 0.2 along segment 9.
        Rv at = Rv.Set(8, 0.2F, 0.0F, 15);
        Vec3 range = Vec3.Set(25, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(180, 180, Rv.Set(8.9F, 0.0F, 15), 0.4F);
        at = Rv.Set(9, 0.2F, 0.0F, 5);
        range = Vec3.Set(25, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(180, 180, Rv.Set(9.9F, 0.0F, 20), 0.4F);

        // Optimize is called once, after every zone for this course has been built.
        this.effect.Optimize(this);
        int NB = 0;
        float[] blpos = new float[2];
        // Places DEFAULT_BLD (96) buildings at random; NB is 0, so blpos stays all zero.
        this.Auto_Build(DEFAULT_BLD, NB, blpos);
        // NE must match the entry counts of espos and evtype, 11 each here. The positions rise in
        // order and all stay below pnum (16).
        int NE = 11;
        float[] espos = new float[]
        {
            1.3F,
            2.5F,
            4.9F,
            5.3F,
            6.7F,
            8.5F,
            9F,
            9.5F,
            11.5F,
            12.4F,
            15.2F
        };
        // Each entry pairs with the espos value at the same index. The only 1 is at index 4,
        // matching position 6.7.
        int[] evtype = new int[]
        {
            0,
            0,
            2,
            2,
            1,
            2,
            2,
            2,
            0,
            0,
            0
        };
        this.Auto_Gate(NE, espos, evtype);
        // start_pos must be set first because CalcRivalPos takes it as input.
        this.start_pos = this.CalcStartPos(0F);
        this.rival_top = this.CalcRivalPos(this.start_pos, 0F);
        this.basis_tim = this.CalcBasisTim(5135, 4451);
    }

    /// <summary>
    /// Course 215 has 19 segments; road type R_NONE on segments 12 and 13 and R_RAIL on 14 carry
    /// the three Spec zones.
    /// </summary>
    private void CourseDef215()
    {
        // With pnum 19, points and segment input run up to index 20, and point[19] and point[20]
        // repeat point[0] and point[1].
        this.pnum = 19;
        Rv.SetLimit(this.pnum);
        this.point[0] = Vec3.Set(-4, 0, -7);
        this.point[1] = Vec3.Set(0, 0.5F, -2);
        this.point[2] = Vec3.Set(4, 2.5F, 2);
        this.point[3] = Vec3.Set(8, 0, -2);
        this.point[4] = Vec3.Set(12, 4, 2);
        this.point[5] = Vec3.Set(16, 2, -2);
        this.point[6] = Vec3.Set(20, 0, -2);
        this.point[7] = Vec3.Set(20, 1, 2);
        this.point[8] = Vec3.Set(16, 5, 2);
        this.point[9] = Vec3.Set(12, 3, -2);
        this.point[10] = Vec3.Set(8, 6, 2);
        this.point[11] = Vec3.Set(4, 3, -2);
        this.point[12] = Vec3.Set(0, 3, 2);
        this.point[13] = Vec3.Set(2, 2.5F, 7);
        this.point[14] = Vec3.Set(-4, 2, 9);
        this.point[15] = Vec3.Set(-6, 3, 6);
        this.point[16] = Vec3.Set(-11, 1, 4);
        this.point[17] = Vec3.Set(-8, 0, 0);
        this.point[18] = Vec3.Set(-9, 0, -5);
        this.point[19] = Vec3.Set(-4, 0, -7);
        this.point[20] = Vec3.Set(0, 0.5F, -2); 
        // All factors here are positive, so unlike course 214 the z signs stay. For example,
        // point[2] (4, 2.5, 2) becomes (400, 80, 200).
        Course.ScaleVector(this.point, Vec3.Set(100.0F, 32.0F, 100.0F), Course.NUM_POINT);
        Course.ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), Course.NUM_POINT);
        // The y offset of 30 is added after scaling, as in the other courses.
        Course.AddVector(this.point, Vec3.Set(0, 30, 0), Course.NUM_POINT);
        this.CalcCenter();
        DefineSvec(this.point, this.slpot, Course.NUM_POINT);
        this.angk[0] = 0; // 0,1
        this.angk[1] = -20; // 1,2
        this.angk[2] = 50; // 2,3
        this.angk[3] = -60; // 3,4
        this.angk[4] = 80; // 4,5
        this.angk[5] = -50; // 5,6
        this.angk[6] = -20; // 6,7
        this.angk[7] = -80; // 7,8
        this.angk[8] = -20; // 8,9
        this.angk[9] = 20; // 9,10
        // After scaling, -110 becomes about -1.919 and -150 on segment 18 about -2.617, the
        // largest values in this course.
        this.angk[10] = -110; // 10,11
        this.angk[11] = 80; // 11,12
        this.angk[12] = 0; // 12,13
        this.angk[13] = 0; // 13,14
        this.angk[14] = 0; // 14,15
        this.angk[15] = 0; // 15,16
        this.angk[16] = -60; // 16,17
        this.angk[17] = 80; // 17,18
        this.angk[18] = -150; // 18,19
        this.angk[19] = 0; // 19,20
        this.angk[20] = -20; // 20,21
        Course.ScaleAngle(this.angk, 0.017444445F, Course.NUM_POINT);
        Course.AddAngle(this.angk, 0, Course.NUM_POINT);
        DefineSang(this.angk, this.angs, Course.NUM_POINT);
        
        AutoCourseTexture(this.pnum, this.texnum);
        this.InputType(0, Course.RoadType.R_WAL2);
        this.InputLand(0, 18, 18, 0, 0, 0, 0);
        this.InputType(1, Course.RoadType.R_WAL2);
        this.InputLand(1, 18, 18, 0, 0, 0, 0);
        this.InputType(2, Course.RoadType.R_WAL2);
        this.InputLand(2, 18, 18, 0, 0, 0, 0);
        this.InputType(3, Course.RoadType.R_WAL2);
        this.InputLand(3, 18, 18, 0, 0, 0, 0);
        this.InputType(4, Course.RoadType.R_WAL1);
        this.InputLand(4, 18, 18, 0, 0, 0, 0);
        this.InputType(5, Course.RoadType.R_WAL1);
        this.InputLand(5, 18, 18, 0, 0, 0, 0);
        this.InputType(6, Course.RoadType.R_WAL1);
        this.InputLand(6, 18, 15, 0, 0, 0, 0);
        this.InputType(7, Course.RoadType.R_TUNN);
        this.InputLand(7, 15, 15, 0, 5, 0, 0);
        this.InputType(8, Course.RoadType.R_WAL2);
        this.InputLand(8, 15, 18, 0, 0, 0, 0);
        this.InputType(9, Course.RoadType.R_WAL2);
        this.InputLand(9, 18, 12, 0, 5, 0, 0);
        this.InputType(10, Course.RoadType.R_WAL2);
        // Side values step down from 0.4 to 0.2 here, then from 0.2 to 0 on segment 11, reaching 0
        // where R_NONE segments 12 and 13 begin.
        this.InputLand(10, 18, 15, 0, 0, 0.4F, 0.2F);
        this.InputType(11, Course.RoadType.R_WAL2);
        this.InputLand(11, 15, 12, 0, 0, 0.2F, 0);
        this.InputType(12, Course.RoadType.R_NONE);
        this.InputLand(12, 18, 18, 0, 0, 0, 0);
        this.InputType(13, Course.RoadType.R_NONE);
        this.InputLand(13, 18, 18, 0, 0, 0, 0);
        this.InputType(14, Course.RoadType.R_RAIL);
        // Like the other R_RAIL segments in this document, this one takes 5 for both the fourth
        // and fifth arguments and 0 for both side values.
        this.InputLand(14, 18, 15, 5, 5, 0, 0);
        this.InputType(15, Course.RoadType.R_WAL2);
        this.InputLand(15, 18, 18, 0, 0, 0, 0);
        this.InputType(16, Course.RoadType.R_WAL2);
        this.InputLand(16, 18, 18, 0, 0, 0, 0);
        this.InputType(17, Course.RoadType.R_WAL2);
        this.InputLand(17, 18, 15, 0, 0, 0, 0);
        this.InputType(18, Course.RoadType.R_WAL2);
        this.InputLand(18, 15, 18, 0, 0, 0, 0);
        // Segment 19 gets the same type and land input as segment 0.
        this.InputType(19, Course.RoadType.R_WAL2);
        this.InputLand(19, 18, 18, 0, 0, 0, 0);
        this.InputType(20, Course.RoadType.R_WAL1);
        this.InputLand(20, 18, 18, 0, 0, 0, 0);
        
        ScaleWidth(this.width1, 1.28F, Course.NUM_POINT);
        ScaleWidth(this.width2, 1.28F, Course.NUM_POINT);
        this.DefineLength();
        this.DefineFallLimit();
        this.DefineDiv();
        this.DefineTexture();

        this.effect.Clear();
        // In each of the first three zones, start plus the second argument equals 0.8 (0.3 + 0.5,
        // 0.4 + 0.4, 0.5 + 0.3). The Lev2 zone follows at 0.7.
        this.effect.Build(0.3F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(0.4F, 0.4F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(0.5F, 0.3F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(0.7F, 0.3F, Effect.Position.Center, Effect.State.Lev2);
        this.effect.Param(18, 80, Effect.JmpVec);
        this.effect.Build(3.9F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(4.4F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(4.6F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(9.0F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(16.3F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(17.4F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(17.8F, 0.6F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        // This zone is added after the 17.8 zone, even though its position, 11.95, is lower. It
        // sits just before R_NONE segment 12, like the jump zone in course 214.
        this.effect.Build(11.95F, 1.0F, Effect.Position.Center, Effect.State.Lev2);
        this.effect.Param(18, 80, Effect.JmpVec);
        // These two zones sit 0.15 of the way along segments 12 and 13.
        Rv at = Rv.Set(12, 0.15F, 0, 10);
        Vec3 range = Vec3.Set(25, 15, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(150, 150, Rv.Set(13.0F, 0, 25), 0.4F);
        at = Rv.Set(13, 0.15F, 0, 18);
        range = Vec3.Set(25, 15, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(150, 150, Rv.Set(13.9F, 0, 25), 0.4F);
        // The third Spec zone is on R_RAIL segment 14. It has a third Rv argument of 0.7, where
        // the other two have 0, and a smaller x range of 10.
        at = Rv.Set(14, 0.2F, 0.7F, 10);
        range = Vec3.Set(10, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(150, 150, Rv.Set(14.9F, 0, 25), 0.4F);
        this.effect.Optimize(this);

        int NB = 0;
        float[] blpos = new float[2];
        // Buildings are placed exactly as in course 214, with NB of 0 and a two-entry blpos.
        Auto_Build(DEFAULT_BLD, NB, blpos);
        // Eight gate positions and eight types. The only type 1 is the last entry, at 16.2, which
        // is below pnum (19).
        int NE = 8;
        float[] espos = new float[]
        {
            2f,
            4.5f,
            5f,
            5.9f,
            8.6f,
            12.4f,
            13.4f,
            16.2f
        };
        int[] evtype = new int[]
        {
            0,
            2,
            2,
            2,
            0,
            2,
            2,
            1
        };
        this.Auto_Gate(NE, espos, evtype);
        // The start offset is 0 here as in course 214, and rival_top is again derived from
        // start_pos.
        this.start_pos = this.CalcStartPos(0f);
        this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
        // basis_tim is set last, after the start and rival positions.
        this.basis_tim = this.CalcBasisTim(5710, 4873);
    }

    /// <summary>
    /// Course 221 has 17 segments and a start offset of -50; R_NONE segments 5 and 6 are approached
    /// by a stronger jump zone and covered by three Spec zones.
    /// </summary>
    private void CourseDef221()
    {
        // With pnum 17, entries run up to index 18, and point[17] and point[18] repeat point[0]
        // and point[1].
        this.pnum = 17;
        Rv.SetLimit(this.pnum);
        this.point[0] = Vec3.Set(-5, 0, -4);
        this.point[1] = Vec3.Set(-12, 2, 0);
        this.point[2] = Vec3.Set(-8, 3, 4);
        this.point[3] = Vec3.Set(-12, 0, 7);
        this.point[4] = Vec3.Set(-8, 5, 11);
        this.point[5] = Vec3.Set(-2, 2, 9);
        this.point[6] = Vec3.Set(-2, 0, 5);
        this.point[7] = Vec3.Set(6, 1, 6);
        this.point[8] = Vec3.Set(8, 4, 11);
        this.point[9] = Vec3.Set(14, 1, 11);
        this.point[10] = Vec3.Set(14, 6, 6);
        this.point[11] = Vec3.Set(20, 2, 4);
        this.point[12] = Vec3.Set(17, 4, -2);
        this.point[13] = Vec3.Set(12, 5, 0);
        this.point[14] = Vec3.Set(10, 0, -4);
        this.point[15] = Vec3.Set(5, 3, -4);
        this.point[16] = Vec3.Set(0, 1, 0);
        this.point[17] = Vec3.Set(-5, 0, -4);
        this.point[18] = Vec3.Set(-12, 2, 0);
        // For example, point[4] (-8, 5, 11) becomes (-896, 290, 1232) before the COURSE_SCALE step
        // and the y offset of 10.
        Course.ScaleVector(this.point, Vec3.Set(112.0F, 58.0F, 112.0F), Course.NUM_POINT);
        Course.ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), Course.NUM_POINT);
        Course.AddVector(this.point, Vec3.Set(0, 10, 0), Course.NUM_POINT);
        this.CalcCenter();
        DefineSvec(this.point, this.slpot, Course.NUM_POINT);
        this.angk[0] = 0; // 0,1
        this.angk[1] = 20; // 1,2
        this.angk[2] = 50; // 2,3
        this.angk[3] = 0; // 3,4
        // 120 becomes about 2.093 after ScaleAngle, the largest angle in this course.
        this.angk[4] = 120; // 4,5
        this.angk[5] = -20; // 5,6
        this.angk[6] = 0; // 6,7
        this.angk[7] = 0; // 7,8
        this.angk[8] = 0; // 8,9
        this.angk[9] = 30; // 9,10
        this.angk[10] = 0; // 10,11
        this.angk[11] = 50; // 11,12
        this.angk[12] = 0; // 12,13
        this.angk[13] = 20; // 13,14
        this.angk[14] = 50; // 14,15
        this.angk[15] = -90; // 15,16
        this.angk[16] = 0; // 16,17
        this.angk[17] = 0; // 17,18
        this.angk[18] = 20; // 18,19
        Course.ScaleAngle(this.angk, 0.017444445F, Course.NUM_POINT);
        Course.AddAngle(this.angk, 0, Course.NUM_POINT);
        DefineSang(this.angk, this.angs, Course.NUM_POINT);
        
        AutoCourseTexture(this.pnum, this.texnum);
        this.InputType(0, Course.RoadType.R_WAL2);
        this.InputLand(0, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(1, Course.RoadType.R_WAL2);
        this.InputLand(1, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(2, Course.RoadType.R_RAIL);
        // Segments 2 and 10 are R_RAIL, with 15 for the second and third arguments, 5 for the
        // fourth and fifth, and side values of 0.
        this.InputLand(2, 15, 15, 5, 5, 0, 0);
        this.InputType(3, Course.RoadType.R_WAL2);
        this.InputLand(3, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(4, Course.RoadType.R_WAL2);
        // The side value ends at 0 here to meet R_NONE segments 5 and 6, whose side values are 0.
        this.InputLand(4, 18, 12, 0, 0, 0.3F, 0);
        this.InputType(5, Course.RoadType.R_NONE);
        this.InputLand(5, 18, 18, 0, 0, 0, 0);
        this.InputType(6, Course.RoadType.R_NONE);
        this.InputLand(6, 18, 18, 0, 0, 0, 0);
        this.InputType(7, Course.RoadType.R_WAL1);
        this.InputLand(7, 18, 18, 0, 5, 0.3F, 0.3F);
        this.InputType(8, Course.RoadType.R_WAL3);
        this.InputLand(8, 18, 18, 0, 0, 0.4F, 0.4F);
        this.InputType(9, Course.RoadType.R_WAL3);
        this.InputLand(9, 18, 12, 0, 0, 0.4F, 0.4F);
        this.InputType(10, Course.RoadType.R_RAIL);
        this.InputLand(10, 15, 15, 5, 5, 0, 0);
        this.InputType(11, Course.RoadType.R_WAL2);
        this.InputLand(11, 18, 18, 0, 0, 0.4F, 0.4F);
        this.InputType(12, Course.RoadType.R_WAL3);
        // The fourth argument of -5 here is the only negative value passed to InputLand in these
        // courses. Segments 12 to 14 then continue from 13.
        this.InputLand(12, 18, 13, -5, 0, 0.5F, 0.4F);
        this.InputType(13, Course.RoadType.R_WAL3);
        this.InputLand(13, 13, 13, 0, 0, 0.4F, 0.4F);
        this.InputType(14, Course.RoadType.R_WAL3);
        this.InputLand(14, 13, 13, 0, 10, 0.4F, 0.4F);
        this.InputType(15, Course.RoadType.R_WAL1);
        this.InputLand(15, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(16, Course.RoadType.R_WAL2);
        this.InputLand(16, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(17, Course.RoadType.R_WAL2);
        this.InputLand(17, 18, 18, 0, 0, 0.3F, 0.3F);
        this.InputType(18, Course.RoadType.R_WAL2);
        // Segments 17 and 18 repeat the input of segments 0 and 1.
        this.InputLand(18, 18, 18, 0, 0, 0.3F, 0.3F);
        
        ScaleWidth(this.width1, 1.28F, Course.NUM_POINT);
        ScaleWidth(this.width2, 1.28F, Course.NUM_POINT);
        this.DefineLength();
        this.DefineFallLimit();
        this.DefineDiv();
        this.DefineTexture();

        this.effect.Clear();
        this.effect.Build(3.3F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(4.9F, 1.0F, Effect.Position.Center, Effect.State.Lev2);
        // This jump zone sits just before R_NONE segment 5 and scales JmpVec by 1.5, so its vector
        // is stronger than in the Lev2 zones of the other two courses.
        this.effect.Param(18, 80, Effect.JmpVec * 1.5F);
        this.effect.Build(7.9F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        this.effect.Build(15.9F, 0.5F, Effect.Position.Center, Effect.State.Lev1);
        this.effect.Param(18, 80, Effect.SpdVec);
        // The three Spec zones sit at 0.2 and 0.65 along segment 5 and at 0.35 along segment 6.
        // Their first two Param values differ: 120, 150 and 140.
        Rv at = Rv.Set(5, 0.2F, 0, 24);
        Vec3 range = Vec3.Set(20, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(120, 120, Rv.Set(5.55F, 0, 15), 0.4F);
        at = Rv.Set(5, 0.65F, 0, 10);
        range = Vec3.Set(20, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(150, 150, Rv.Set(6.25F, 0, 15), 0.4F);
        at = Rv.Set(6, 0.35F, 0, 10);
        range = Vec3.Set(20, 10, 2);
        this.effect.Build(at, range, Effect.State.Spec);
        this.effect.Param(140, 140, Rv.Set(6.85F, 0, 15), 0.4F);
        this.effect.Optimize(this);

        int NB = 0;
        float[] blpos = new float[2];
        // Buildings are placed with the same arguments as the other two courses.
        Auto_Build(DEFAULT_BLD, NB, blpos);
        // Thirteen positions and types. The positions rise from 1.6 to 16.2, below pnum (17), and
        // the only type 1 is the last entry.
        int NE = 13;
        float[] espos = new float[]
        {
            1.6f,
            4.2f,
            4.8f,
            7.5f,
            8.8f,
            9.3f,
            9.8f,
            11.2f,
            11.9f,
            12.6f,
            14.6f,
            15.2f,
            16.2f
        };
        int[] evtype = new int[]
        {
            0,
            2,
            2,
            0,
            2,
            2,
            2,
            0,
            0,
            0,
            0,
            0,
            1
        };
        this.Auto_Gate(NE, espos, evtype);
        // The start offset is -50, where the other two courses pass 0. rival_top is still computed
        // from the resulting start_pos.
        this.start_pos = this.CalcStartPos(-50f);
        this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
        // Like the other two courses, this is the last step and sets basis_tim from two constants.
        this.basis_tim = this.CalcBasisTim(6479, 5549);
    }
}
