    /*
     * Holds the per-point course state and chooses which course builder fills it. One Build
     * overload stores title, stage and course numbers directly; the other loads a course file and
     * derives them from its graphic and music strings. Both end in Model, which picks
     * stage-specific materials and meshes, resets point and slpot, creates a fresh Effect and
     * calls CourseDef before the modelling and Create steps. CourseDef dispatches on title_num and
     * stage_num to a selector, which dispatches on course_num to one builder. Each builder writes
     * into arrays that the instance constructor sized to NUM_POINT.
     */
    using System;
    using UnityEngine;

    public partial class Course : MonoBehaviour
    {
        /// <summary>
        /// Count of real control points in the current course. Builders write two wrap-around
        /// entries beyond it, at indices pnum and pnum + 1.
        /// </summary>
        public int pnum;
        /// <summary>
        /// point through texnum are per-point arrays allocated once in the constructor at NUM_POINT
        /// length and refilled by whichever builder runs.
        /// </summary>
        public Vec3[] point;
        public Vec3[] slpot;
        protected float[] angk;
        protected float[] angs;
        public RoadType[] type;
        protected float[] width1;
        protected float[] width2;
        protected float[] height1;
        protected float[] height2;
        protected float[] holl1;
        protected float[] holl2;
        public float[] bottom;
        public float[] g_w;
        public float[] g_h;
        public float[] g_t;
        public float[] length;
        public float lengthtotal;
        public float[] fall_limit;
        private float[] divs;
        private float[] divt;
        private int[] texnum;
        /// <summary>
        /// Model resets rap to this lap count on every build.
        /// </summary>
        private const int DEFAULT_LAP = 3;
        /// <summary>
        /// 0x60 is 96. Every builder here passes it as the first argument to Auto_Build.
        /// </summary>
        private const int DEFAULT_BLD = 0x60;
        private const float DEFAULT_POS = 1000f;
        /// <summary>
        /// The builders hand CLASSIC_SCALE and then COURSE_SCALE to ScaleVector. Width and height
        /// table values are multiplied by CLASSIC_WIDTH and CLASSIC_HEIGHT before InputLand, e.g.
        /// 300 * 0.07 = 21 and 100 * 0.035 = 3.5.
        /// </summary>
        private const float CLASSIC_SCALE = 0.075f;
        private const float CLASSIC_WIDTH = 0.07f;
        private const float CLASSIC_HEIGHT = 0.035f;
        private const int CLASSIC_EFFECT = 4;
        /// <summary>
        /// 0x48 is 72 and sizes every per-point array, so a course with N control points needs N +
        /// 2 &lt;= 72, since builders write indices 0 to N + 1. It is static rather than const, and
        /// the constructor reads it once, so an instance keeps its array length even if the value
        /// later changes.
        /// </summary>
        private static int NUM_POINT = 0x48;
        private const float spacer = 1f;
        private const float MODEL_TUNNEL_ROOF_SCALE = 0.2f;
        private const float MODEL_CAP_TEXTURE_SCALE = 0.15f;
        private const float LAND_SCALE = 0.8f;
        private const float COURSE_SCALE = 0.75f;
        public Effect effect;
        public int rap;
        public float start_pos;
        public float rival_top;
        public int[] basis_tim;
        /// <summary>
        /// CourseDef reads title_num for the group, stage_num for the selector and course_num for
        /// the builder. Model also uses stage_num to pick materials and meshes.
        /// </summary>
        private int title_num;
        private int stage_num;
        private int course_num;
        public int music_num;
        public string title;
        private CourseData courseData;
        /// <summary>
        /// Model fills MeshBuild, MeshGate and the working MaterialRoad and MaterialGuard slots
        /// from the larger arrays ending in 2, according to stage_num.
        /// </summary>
        private GameObject[] MeshBuild = new GameObject[4];
        public GameObject[] MeshBuild2 = new GameObject[8];
        public Material MaterialEffectBoard;
        public GameObject BoardEffectBox;
        public GameObject[] MeshEffectInfo = new GameObject[3];
        public GameObject[] MeshEffectBox = new GameObject[3];
        public GameObject[] MeshSkySphere = new GameObject[4];
        public GameObject[] MeshSkyBoard = new GameObject[3];
        public GameObject[] MeshGround = new GameObject[7];
        /// <summary>
        /// Static lookup tables indexed 0 to 6, filled once by the static constructor.
        /// </summary>
        private static bool[] envSkyType;
        private static int[] envSkyNum;
        private static int[] envGroundNum;
        private Gate[] MeshGate = new Gate[3];
        public Gate[] MeshGate2 = new Gate[6];
        public Guide BoardGuide;
        public Primitive Prim;
        public Material[] MaterialRoad = new Material[3];
        /// <summary>
        /// Fourteen road materials give two per stage for stage numbers 0 to 6. MaterialGuard2 uses
        /// the same layout.
        /// </summary>
        public Material[] MaterialRoad2 = new Material[14];
        public Material[] MaterialGuard = new Material[9];
        public Material[] MaterialGuard2 = new Material[14];
        public Material MaterialCap;
        public GameObject BoardStart;
        public GameObject MeshStart;
        private GameObject startBoard;
        private Renderer startBoardRenderer;

        /// <summary>
        /// Allocates every per-point array at NUM_POINT length, once per instance. Model later
        /// replaces each point and slpot entry with a new Vec3, and the builders then write into
        /// those entries.
        /// </summary>
        public Course()
        {
            this.point = new Vec3[NUM_POINT];
            this.slpot = new Vec3[NUM_POINT];
            this.angk = new float[NUM_POINT];
            this.angs = new float[NUM_POINT];
            this.type = new RoadType[NUM_POINT];
            this.width1 = new float[NUM_POINT];
            this.width2 = new float[NUM_POINT];
            this.height1 = new float[NUM_POINT];
            this.height2 = new float[NUM_POINT];
            this.holl1 = new float[NUM_POINT];
            this.holl2 = new float[NUM_POINT];
            this.bottom = new float[NUM_POINT];
            this.g_w = new float[NUM_POINT];
            this.g_h = new float[NUM_POINT];
            this.g_t = new float[NUM_POINT];
            this.length = new float[NUM_POINT];
            this.fall_limit = new float[NUM_POINT];
            this.divs = new float[NUM_POINT];
            this.divt = new float[NUM_POINT];
            this.texnum = new int[NUM_POINT];
        }

        /// <summary>
        /// envSkyType is true at 0, 2, 4 and 6 and false elsewhere. envSkyNum maps 0 and 1 to 0
        /// (index 1 keeps the default), 2 and 3 to 1, 4 and 5 to 2, and 6 to 3. envGroundNum maps
        /// each index to itself.
        /// </summary>
        static Course()
        {
            envSkyType = new bool[7];
            envSkyType[0] = true;
            envSkyType[2] = true;
            envSkyType[4] = true;
            envSkyType[6] = true;
            envSkyNum = new int[7];
            envSkyNum[0] = 0;
            envSkyNum[2] = 1;
            envSkyNum[3] = 1;
            envSkyNum[4] = 2;
            envSkyNum[5] = 2;
            envSkyNum[6] = 3;
            envGroundNum = new int[] { 0, 1, 2, 3, 4, 5, 6 };
        }

        /// <summary>
        /// Entry point for built-in courses: the three numbers are stored first so that CourseDef,
        /// called through Model, dispatches on them.
        /// </summary>
        public void Build(int iTitle, int iStage, int iCourse)
        {
            this.title_num = iTitle;
            this.stage_num = iStage;
            this.course_num = iCourse;
            this.Model();
        }

        /// <summary>
        /// Mode 0 loads through CourseLoader with "import" and mode 1 with "create"; mode 1 also
        /// passes the result to CourseChecker.addShape. Any other mode loads nothing and uses
        /// courseData as it already stands.
        /// </summary>
        public void Build(int importmode, string filename)
        {
            switch (importmode)
            {
                case 0:
                    this.courseData = CourseLoader.load("import", filename);
                    break;

                case 1:
                    this.courseData = CourseLoader.load("create", filename);
                    CourseChecker.addShape(this.courseData);
                    break;
            }
            // title_num 3 makes CourseDef call CourseImport with the loaded data instead of a
            // built-in builder.
            this.title_num = 3;
            this.stage_num = 0;
            // Equals on the literal returns false when graphic is null, so a null or unmatched
            // value leaves stage_num at 0. "GRAPHIC_04" gives 3, and the range 0 to 6 matches the
            // two materials per stage in MaterialRoad2 and MaterialGuard2.
            if ("GRAPHIC_02".Equals(this.courseData.graphic))
            {
                this.stage_num = 1;
            }
            else if ("GRAPHIC_03".Equals(this.courseData.graphic))
            {
                this.stage_num = 2;
            }
            else if ("GRAPHIC_04".Equals(this.courseData.graphic))
            {
                this.stage_num = 3;
            }
            else if ("GRAPHIC_05".Equals(this.courseData.graphic))
            {
                this.stage_num = 4;
            }
            else if ("GRAPHIC_06".Equals(this.courseData.graphic))
            {
                this.stage_num = 5;
            }
            else if ("GRAPHIC_07".Equals(this.courseData.graphic))
            {
                this.stage_num = 6;
            }
            // Imported courses always use course_num 0. "MUSIC_02" to "MUSIC_05" give 1 to 4, and
            // null or any other value gives 0.
            this.course_num = 0;
            this.music_num = 0;
            if ("MUSIC_02".Equals(this.courseData.music))
            {
                this.music_num = 1;
            }
            else if ("MUSIC_03".Equals(this.courseData.music))
            {
                this.music_num = 2;
            }
            else if ("MUSIC_04".Equals(this.courseData.music))
            {
                this.music_num = 3;
            }
            else if ("MUSIC_05".Equals(this.courseData.music))
            {
                this.music_num = 4;
            }
            this.Model();
        }

        /// <summary>
        /// For stage_num 3: MaterialRoad takes MaterialRoad2 6 and 7, and MaterialGuard slots 1 and
        /// 2 take MaterialGuard2 6 and 7. Since 3 % 2 = 1, the gates take MeshGate2 3 to 5 and the
        /// buildings MeshBuild2 4 to 7. Gates and buildings only alternate between two sets, so
        /// every even stage shares one set and every odd stage the other. MaterialGuard slot 0 is
        /// not assigned here.
        /// </summary>
        public void Model()
        {
            this.MaterialRoad[0] = this.MaterialRoad2[2 * this.stage_num];
            this.MaterialRoad[1] = this.MaterialRoad2[(2 * this.stage_num) + 1];
            this.MaterialGuard[1] = this.MaterialGuard2[2 * this.stage_num];
            this.MaterialGuard[2] = this.MaterialGuard2[(2 * this.stage_num) + 1];
            this.MeshGate[0] = this.MeshGate2[3 * (this.stage_num % 2)];
            this.MeshGate[1] = this.MeshGate2[(3 * (this.stage_num % 2)) + 1];
            this.MeshGate[2] = this.MeshGate2[(3 * (this.stage_num % 2)) + 2];
            this.MeshBuild[0] = this.MeshBuild2[4 * (this.stage_num % 2)];
            this.MeshBuild[1] = this.MeshBuild2[(4 * (this.stage_num % 2)) + 1];
            this.MeshBuild[2] = this.MeshBuild2[(4 * (this.stage_num % 2)) + 2];
            this.MeshBuild[3] = this.MeshBuild2[(4 * (this.stage_num % 2)) + 3];
            // Every point and slpot slot gets a new Vec3 before CourseDef, so a rebuild starts
            // these two arrays from fresh objects. The other per-point arrays are not reset in
            // this method.
            for (int i = 0; i < NUM_POINT; i++)
            {
                this.point[i] = new Vec3();
            }
            for (int i = 0; i < NUM_POINT; i++)
            {
                this.slpot[i] = new Vec3();
            }
            // A new Effect replaces the previous one, and each builder calls Clear on it before
            // adding entries.
            this.effect = new Effect();
            this.rap = DEFAULT_LAP;
            // CourseDef runs before every modelling and Create call, so those calls come after the
            // builder that sets pnum, the arrays, effects and gates.
            this.CourseDef();
            this.modelCourse();
            this.modelGuard();
            this.modelCap();
            this.Effect_Modeling();
            this.CreateSky();
            this.CreateGround();
            this.CreateStart();
            this.CreateEffect();
            this.CreateGuide();
        }

        /// <summary>
        /// title 0 routes stages 0 to 3 and title 1 routes stages 0 to 2 to their selectors, and
        /// title 3 imports courseData. Title 2, other titles and unlisted stages fall through and
        /// define nothing. For example, title 1, stage 1, course 3 reaches CourseDef12 and then
        /// CourseDef124.
        /// </summary>
        private void CourseDef()
        {
            switch (this.title_num)
            {
                case 0:
                    switch (this.stage_num)
                    {
                        case 0:
                            this.CourseDef21();
                            return;

                        case 1:
                            this.CourseDef22();
                            return;

                        case 2:
                            this.CourseDef23();
                            return;

                        case 3:
                            this.CourseDef24();
                            return;
                    }
                    break;

                case 1:
                    switch (this.stage_num)
                    {
                        case 0:
                            this.CourseDef11();
                            return;

                        case 1:
                            this.CourseDef12();
                            return;

                        case 2:
                            this.CourseDef13();
                            return;
                    }
                    break;

                case 3:
                    this.CourseImport(this.courseData);
                    break;
            }
        }

        /// <summary>
        /// Only course_num 3 and 4 have builders for this stage.
        /// </summary>
        private void CourseDef21()
        {
            // A course number without a case builds nothing here, just as in the other selectors.
            switch (this.course_num)
            {
                case 3:
                    this.CourseDef214();
                    return;

                case 4:
                    this.CourseDef215();
                    return;
            }
        }

        /// <summary>
        /// course_num 0 to 4 map in order to CourseDef221 to CourseDef225.
        /// </summary>
        private void CourseDef22()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef221();
                    return;

                case 1:
                    this.CourseDef222();
                    return;

                case 2:
                    this.CourseDef223();
                    return;

                case 3:
                    this.CourseDef224();
                    return;

                case 4:
                    this.CourseDef225();
                    return;
            }
        }

        /// <summary>
        /// course_num 0 to 4 map in order to CourseDef231 to CourseDef235.
        /// </summary>
        private void CourseDef23()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef231();
                    return;

                case 1:
                    this.CourseDef232();
                    return;

                case 2:
                    this.CourseDef233();
                    return;

                case 3:
                    this.CourseDef234();
                    return;

                case 4:
                    this.CourseDef235();
                    return;
            }
        }

        /// <summary>
        /// Only course_num 0 to 2 have builders here.
        /// </summary>
        private void CourseDef24()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef241();
                    return;

                case 1:
                    this.CourseDef242();
                    return;

                case 2:
                    this.CourseDef243();
                    return;
            }
        }

        /// <summary>
        /// course_num 0 to 3 reach the builders below, and 4 and 5 reach CourseDef115 and
        /// CourseDef116 in Course.Courses115To124.cs.
        /// </summary>
        private void CourseDef11()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef111();
                    return;

                case 1:
                    this.CourseDef112();
                    return;

                case 2:
                    this.CourseDef113();
                    return;

                case 3:
                    this.CourseDef114();
                    return;

                case 4:
                    this.CourseDef115();
                    return;

                case 5:
                    this.CourseDef116();
                    return;
            }
        }

        /// <summary>
        /// course_num 0 to 3 reach CourseDef121 to CourseDef124 in Course.Courses115To124.cs, and 4
        /// and 5 call CourseDef125 and CourseDef126.
        /// </summary>
        private void CourseDef12()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef121();
                    return;

                case 1:
                    this.CourseDef122();
                    return;

                case 2:
                    this.CourseDef123();
                    return;

                case 3:
                    this.CourseDef124();
                    return;

                case 4:
                    this.CourseDef125();
                    return;

                case 5:
                    this.CourseDef126();
                    return;
            }
        }

        /// <summary>
        /// course_num 0 to 4 map in order to CourseDef131 to CourseDef135.
        /// </summary>
        private void CourseDef13()
        {
            switch (this.course_num)
            {
                case 0:
                    this.CourseDef131();
                    return;

                case 1:
                    this.CourseDef132();
                    return;

                case 2:
                    this.CourseDef133();
                    return;

                case 3:
                    this.CourseDef134();
                    return;

                case 4:
                    this.CourseDef135();
                    return;
            }
        }

        /// <summary>
        /// Builds a 7-point course with the same step order as the other builders. Its x and z
        /// multiplier of 380 is far below the 1200 to 2100 the other builders use, and its angles
        /// are -5 times theta.
        /// </summary>
        private void CourseDef111()
        {
            int iNumPoint = 7;
            float[] pos_x = new float[] { 32f, 50f, 50f, 40f, 30f, 15f, 10f };
            float[] pos_y = new float[] { 1f, 4f, 3f, 1f, 1f, 4f, 0f };
            float[] pos_z = new float[] { 10f, 13f, 20f, 35f, 27f, 35f, 15f };
            float[] theta = new float[] { 0f, 6f, 8f, 4f, -3f, -2f, 9f };
            int[] typ = new int[] { 0, 4, 4, 4, 5, 5, 5 };
            this.pnum = iNumPoint;
            Rv.SetLimit(this.pnum);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                // point[0] takes entry 6: before scaling x = 10 * 380 = 3800, y = 0 * 400 + 80 =
                // 80 and z = 15 * 380 = 5700.
                this.point[i].x = pos_x[(i + iNumPoint - 1) % iNumPoint] * 380f;
                this.point[i].y = pos_y[(i + iNumPoint - 1) % iNumPoint] * 400f + 80f;
                this.point[i].z = pos_z[(i + iNumPoint - 1) % iNumPoint] * 380f;
            }
            ScaleVector(this.point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
            ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
            AddVector(this.point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
            this.CalcCenter();
            DefineSvec(this.point, this.slpot, NUM_POINT);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                // point[2] takes theta[(2 + 6) % 7] = theta[1] = 6 and gets -30.
                this.angk[i] = -5f * theta[(i + iNumPoint - 1) % iNumPoint];
            }
            ClassicAngle(this.angk, iNumPoint);
            ScaleAngle(this.angk, 0.017444445f, NUM_POINT);
            AddAngle(this.angk, 0f, NUM_POINT);
            DefineSang(this.angk, this.angs, NUM_POINT);
            AutoCourseTexture(this.pnum, this.texnum);
            float[] wid1 = new float[] { 300f, 300f, 300f, 300f, 300f, 300f, 300f };
            float[] wid2 = new float[] { 300f, 300f, 300f, 300f, 300f, 300f, 300f };
            float[] height1 = new float[7];
            // height2 is 250 at entries 2, 4 and 5, which is 8.75 after CLASSIC_HEIGHT. The
            // zero-filled height1 local hides the field of the same name.
            float[] height2 = new float[] { 0f, 0f, 250f, 0f, 250f, 250f, 0f };
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.InputType(i, ClassicGuard(typ[i % iNumPoint]));
                this.InputLand(i, wid1[i % iNumPoint] * CLASSIC_WIDTH, wid2[i % iNumPoint] * CLASSIC_WIDTH, height1[i % iNumPoint] * CLASSIC_HEIGHT, height2[i % iNumPoint] * CLASSIC_HEIGHT);
            }
            ScaleWidth(this.width1, 1f, NUM_POINT);
            ScaleWidth(this.width2, 1f, NUM_POINT);
            this.DefineLength();
            this.DefineFallLimit();
            this.DefineDiv();
            this.DefineTexture();
            this.effect.Clear();
            this.effect.Build(0.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(1f, 0.4f, Effect.Position.Left, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(2.8f, 0.4f, Effect.Position.Right, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            this.effect.Build(3.4f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(4.8f, 0.4f, Effect.Position.Left, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            this.effect.Build(5.6f, 0.4f, Effect.Position.Right, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(6.5f, 0.4f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Optimize(this);
            // Items are added with a count of 0, DEFAULT_BLD and a new two-element zero array, the
            // same inputs the NB = 0 builders use.
            this.Auto_Build(DEFAULT_BLD, 0, new float[2]);
            int NE = 1;
            // A single type-2 gate at 1.1. ClassicGate receives the array before Auto_Gate does.
            float[] espos = new float[] { 1.1f };
            int[] evtype = new int[] { 2 };
            this.ClassicGate(NE, evtype);
            this.Auto_Gate(NE, espos, evtype);
            this.start_pos = this.CalcStartPos(0f);
            this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
            this.basis_tim = this.CalcBasisTim(0, 0);
        }

        /// <summary>
        /// At 20 points this is the largest course here. Its loops reach index 21, within the 72
        /// slots.
        /// </summary>
        private void CourseDef112()
        {
            int iNumPoint = 20;
            float[] pos_x = new float[] { -5f, -3f, -3f, 0f, 2f, 3f, 3f, 3f, 4f, 3f, 1.9f, 1.5f, 1.1f, 0f, 0f, 0f, -1.1f, -1.5f, -1.9f, -3f };
            float[] pos_y = new float[] { 3f, 0f, 1f, 4f, 2f, 3f, 4f, 2f, 3f, 6f, 6f, 3f, 0f, 0f, 0f, 0f, 0f, 3f, 6f, 6f };
            float[] pos_z = new float[] { 2f, 3f, 7f, 6f, 7f, 4f, 3f, 2f, -1f, -3f, -3f, -3f, -3f, -3f, -1.5f, 0f, 0f, 0f, 0f, 0f };
            float[] theta = new float[] { 0f, 5f, -4f, 3f, -4f, 3f, -2f, 2f, -2f, -3f, 0f, 0f, 0f, -4f, 0f, 4f, 0f, 0f, 0f, 0f };
            int[] typ = new int[] { 5, 0, 0, 0, 0, 0, 2, 4, 2, 0, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };
            this.pnum = iNumPoint;
            Rv.SetLimit(this.pnum);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.point[i].x = pos_x[(i + iNumPoint - 1) % iNumPoint] * 1800f;
                // y = pos_y * 400 + 250. point[0] takes pos_y[19] = 6 and gets 2650.
                this.point[i].y = pos_y[(i + iNumPoint - 1) % iNumPoint] * 400f + 250f;
                this.point[i].z = pos_z[(i + iNumPoint - 1) % iNumPoint] * 1800f;
            }
            ScaleVector(this.point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
            ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
            AddVector(this.point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
            this.CalcCenter();
            DefineSvec(this.point, this.slpot, NUM_POINT);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                // point[1] takes theta[0] = 0 and point[2] takes theta[1] = 5, giving 0 and -50.
                this.angk[i] = -10f * theta[(i + iNumPoint - 1) % iNumPoint];
            }
            ClassicAngle(this.angk, iNumPoint);
            ScaleAngle(this.angk, 0.017444445f, NUM_POINT);
            AddAngle(this.angk, 0f, NUM_POINT);
            DefineSang(this.angk, this.angs, NUM_POINT);
            AutoCourseTexture(this.pnum, this.texnum);
            // Entries 6 and 8 drop to 150 (10.5 after CLASSIC_WIDTH) and get height 100 on both
            // sides (3.5). Both entries are type 2 in typ, with a type 4 between them.
            float[] wid1 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 150f, 250f, 150f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f };
            float[] wid2 = new float[] { 250f, 250f, 250f, 250f, 250f, 250f, 150f, 250f, 150f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f, 250f };
            float[] height1 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            float[] height2 = new float[] { 0f, 0f, 0f, 0f, 0f, 0f, 100f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.InputType(i, ClassicGuard(typ[i % iNumPoint]));
                this.InputLand(i, wid1[i % iNumPoint] * CLASSIC_WIDTH, wid2[i % iNumPoint] * CLASSIC_WIDTH, height1[i % iNumPoint] * CLASSIC_HEIGHT, height2[i % iNumPoint] * CLASSIC_HEIGHT);
            }
            ScaleWidth(this.width1, 1f, NUM_POINT);
            ScaleWidth(this.width2, 1f, NUM_POINT);
            this.DefineLength();
            this.DefineFallLimit();
            this.DefineDiv();
            this.DefineTexture();
            this.effect.Clear();
            // Only four effects, at 1.4, 3.1, 5.1 and 7.5, all Center; the last is the only Lev2
            // JmpVec entry.
            this.effect.Build(1.4f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(3.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(5.1f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(7.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            this.effect.Optimize(this);
            this.Auto_Build(DEFAULT_BLD, 0, new float[2]);
            int NE = 1;
            // A single type-1 gate at 4.9.
            float[] espos = new float[] { 4.9f };
            int[] evtype = new int[] { 1 };
            this.ClassicGate(NE, evtype);
            this.Auto_Gate(NE, espos, evtype);
            this.start_pos = this.CalcStartPos(0f);
            this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
            this.basis_tim = this.CalcBasisTim(0, 0);
        }

        /// <summary>
        /// Builds a 13-point course. It is the only builder in this class whose angle factor is
        /// positive, and it adds both a Vec3-sized effect and a Spec effect.
        /// </summary>
        private void CourseDef113()
        {
            int iNumPoint = 13;
            float[] pos_x = new float[] { 0f, 4f, 7f, 8f, 10f, 6f, 2f, -1f, -3f, -7f, -4f, -8f, -3f };
            float[] pos_y = new float[] { 0f, 2f, 1f, 3f, 6f, 9f, 1f, 6f, 3f, 2f, 2f, 4f, 2f };
            float[] pos_z = new float[] { 6f, 5f, 3f, 0f, -2f, -6f, -6f, -2f, -5f, -3f, 0f, 3f, 4f };
            float[] theta = new float[] { 0f, 6f, 8f, 4f, -3f, -2f, 9f, 0f, -6f, -5f, 6f, -5f, 2f };
            int[] typ = new int[] { 0, 4, 4, 4, 5, 2, 0, 6, 4, 4, 3, 3, 0 };
            this.pnum = iNumPoint;
            Rv.SetLimit(this.pnum);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.point[i].x = pos_x[(i + iNumPoint - 1) % iNumPoint] * 1500f;
                this.point[i].y = pos_y[(i + iNumPoint - 1) % iNumPoint] * 400f + 80f;
                this.point[i].z = pos_z[(i + iNumPoint - 1) % iNumPoint] * 1500f;
            }
            ScaleVector(this.point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
            ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
            AddVector(this.point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
            this.CalcCenter();
            DefineSvec(this.point, this.slpot, NUM_POINT);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                // The factor 5 keeps theta's sign: point[2] takes theta[1] = 6 and gets 30.
                this.angk[i] = 5f * theta[(i + iNumPoint - 1) % iNumPoint];
            }
            ClassicAngle(this.angk, iNumPoint);
            ScaleAngle(this.angk, 0.017444445f, NUM_POINT);
            AddAngle(this.angk, 0f, NUM_POINT);
            DefineSang(this.angk, this.angs, NUM_POINT);
            AutoCourseTexture(this.pnum, this.texnum);
            // The 120 widths pair across neighbouring entries: wid2 at 1 and 2 with wid1 at 2 and
            // 3 (8.4 after CLASSIC_WIDTH). Entry 5 is 150 on both sides with height 100, and typ
            // gives it 2.
            float[] wid1 = new float[] { 300f, 300f, 120f, 120f, 300f, 150f, 300f, 300f, 300f, 300f, 300f, 300f, 300f };
            float[] wid2 = new float[] { 300f, 120f, 120f, 300f, 300f, 150f, 300f, 300f, 300f, 300f, 300f, 300f, 300f };
            float[] height1 = new float[] { 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            float[] height2 = new float[] { 0f, 0f, 0f, 0f, 0f, 100f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.InputType(i, ClassicGuard(typ[i % iNumPoint]));
                this.InputLand(i, wid1[i % iNumPoint] * CLASSIC_WIDTH, wid2[i % iNumPoint] * CLASSIC_WIDTH, height1[i % iNumPoint] * CLASSIC_HEIGHT, height2[i % iNumPoint] * CLASSIC_HEIGHT);
            }
            ScaleWidth(this.width1, 1f, NUM_POINT);
            ScaleWidth(this.width2, 1f, NUM_POINT);
            this.DefineLength();
            this.DefineFallLimit();
            this.DefineDiv();
            this.DefineTexture();
            this.effect.Clear();
            this.effect.Build(0.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(1.5f, 0.4f, Effect.Position.Right, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            this.effect.Build(2.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(3.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(4.5f, 0.5f, Effect.Position.Center, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            // This Build form takes an Rv.Set(5.5, 0, 1) value and a Vec3 (8, 5, 2) instead of a
            // width and Position.
            this.effect.Build(Rv.Set(5.5f, 0f, 1f), Vec3.Set(8f, 5f, 2f), Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(8.5f, 0.5f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(10.6f, 0.5f, Effect.Position.Left, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(12.2f, 0.5f, Effect.Position.Right, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            // The Spec effect is built after the 12.2 entry although its position is 6.95. Its
            // Rv.Set position 7.85 lies 0.9 further on, and the three type-0 gates at 7.2, 7.5 and
            // 7.8 fall between the two.
            this.effect.Build(6.95f, 0.8f, Effect.Position.Center, Effect.State.Spec);
            this.effect.Param(180, 180, Rv.Set(7.85f, 0f, 20f), 0.5f);
            this.effect.Optimize(this);
            this.Auto_Build(DEFAULT_BLD, 0, new float[2]);
            int NE = 4;
            float[] espos = new float[] { 2.5f, 7.2f, 7.5f, 7.8f };
            // The type-2 gate at 2.5 comes first, then the three type-0 gates.
            int[] evtype = new int[] { 2, 0, 0, 0 };
            this.ClassicGate(NE, evtype);
            this.Auto_Gate(NE, espos, evtype);
            this.start_pos = this.CalcStartPos(0f);
            this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
            this.basis_tim = this.CalcBasisTim(0, 0);
        }

        /// <summary>
        /// Builds an 8-point course whose y offset is subtracted and whose angles are -1.5 times
        /// theta.
        /// </summary>
        private void CourseDef114()
        {
            int iNumPoint = 8;
            float[] pos_x = new float[] { -3f, -7f, -7f, -4f, 1f, 5f, 8f, 2f };
            float[] pos_y = new float[] { 10f, 10f, 2f, 2f, 14f, 9f, 15f, 10f };
            float[] pos_z = new float[] { -3f, 1f, 4f, 4f, 1f, 3f, -1f, -3f };
            float[] theta = new float[] { -70f, -10f, 5f, -10f, 0f, -20f, -30f, 0f };
            int[] typ = new int[] { 0, 5, 0, 0, 5, 0, 0, 5 };
            this.pnum = iNumPoint;
            Rv.SetLimit(this.pnum);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.point[i].x = pos_x[(i + iNumPoint - 1) % iNumPoint] * 1200f;
                // The offset is -500: point[3] takes pos_y[2] = 2 and gets 2 * 400 - 500 = 300.
                // The smallest pos_y here is 2, so no y before scaling is below 300.
                this.point[i].y = pos_y[(i + iNumPoint - 1) % iNumPoint] * 400f - 500f;
                this.point[i].z = pos_z[(i + iNumPoint - 1) % iNumPoint] * 1200f;
            }
            ScaleVector(this.point, Vec3.Set(CLASSIC_SCALE, CLASSIC_SCALE, CLASSIC_SCALE), NUM_POINT);
            ScaleVector(this.point, Vec3.Set(COURSE_SCALE, COURSE_SCALE, COURSE_SCALE), NUM_POINT);
            AddVector(this.point, Vec3.Set(0f, 0f, 0f), NUM_POINT);
            this.CalcCenter();
            DefineSvec(this.point, this.slpot, NUM_POINT);
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                // point[1] takes theta[0] = -70 and gets 105, the largest angle input in this
                // builder.
                this.angk[i] = -1.5f * theta[(i + iNumPoint - 1) % iNumPoint];
            }
            ClassicAngle(this.angk, iNumPoint);
            ScaleAngle(this.angk, 0.017444445f, NUM_POINT);
            AddAngle(this.angk, 0f, NUM_POINT);
            DefineSang(this.angk, this.angs, NUM_POINT);
            AutoCourseTexture(this.pnum, this.texnum);
            // All widths are 350 (24.5 after CLASSIC_WIDTH), and both height tables stay zero.
            float[] wid1 = new float[] { 350f, 350f, 350f, 350f, 350f, 350f, 350f, 350f };
            float[] wid2 = new float[] { 350f, 350f, 350f, 350f, 350f, 350f, 350f, 350f };
            float[] height1 = new float[8];
            float[] height2 = new float[8];
            for (int i = 0; i < (iNumPoint + 2); i++)
            {
                this.InputType(i, ClassicGuard(typ[i % iNumPoint]));
                this.InputLand(i, wid1[i % iNumPoint] * CLASSIC_WIDTH, wid2[i % iNumPoint] * CLASSIC_WIDTH, height1[i % iNumPoint] * CLASSIC_HEIGHT, height2[i % iNumPoint] * CLASSIC_HEIGHT);
            }
            ScaleWidth(this.width1, 1f, NUM_POINT);
            ScaleWidth(this.width2, 1f, NUM_POINT);
            this.DefineLength();
            this.DefineFallLimit();
            this.DefineDiv();
            this.DefineTexture();
            this.effect.Clear();
            // The first effect is 0.8 wide and the rest 0.5. Left and Right positions alternate,
            // with a single Lev2 JmpVec entry at 4.3.
            this.effect.Build(0.5f, 0.8f, Effect.Position.Center, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(1.5f, 0.5f, Effect.Position.Right, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(3.5f, 0.5f, Effect.Position.Left, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(4.3f, 0.5f, Effect.Position.Right, Effect.State.Lev2);
            this.effect.Param(18, 80, Effect.JmpVec);
            this.effect.Build(5.7f, 0.5f, Effect.Position.Right, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(6.5f, 0.5f, Effect.Position.Left, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Build(7.5f, 0.5f, Effect.Position.Right, Effect.State.Lev1);
            this.effect.Param(18, 80, Effect.SpdVec);
            this.effect.Optimize(this);
            this.Auto_Build(DEFAULT_BLD, 0, new float[2]);
            int NE = 4;
            // Three type-0 gates at 3.7, 3.9 and 4.1 lie just before the Lev2 effect at 4.3, and a
            // type-2 gate sits at 6.8.
            float[] espos = new float[] { 3.7f, 3.9f, 4.1f, 6.8f };
            int[] evtype = new int[] { 0, 0, 0, 2 };
            this.ClassicGate(NE, evtype);
            this.Auto_Gate(NE, espos, evtype);
            this.start_pos = this.CalcStartPos(0f);
            this.rival_top = this.CalcRivalPos(this.start_pos, 0f);
            this.basis_tim = this.CalcBasisTim(0, 0);
        }
    }
