using System;
using System.IO;
using System.Text;
using Xunit;

public class CourseTests : IDisposable
{
    private readonly string home = Directory.GetCurrentDirectory();
    private readonly string dir = Directory.CreateTempSubdirectory().FullName;
    private static readonly string[] Types = { "ROAD_NORMAL", "ROAD_TUNNEL", "ROAD_RAIL", "ROAD_NOGUARD", "ROAD_GUARDFLAT", "ROAD_NONE", "ROAD_GUARDWIDE", "ROAD_ODD" };

    public CourseTests() => Directory.SetCurrentDirectory(dir);

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Directory.Delete(dir, true);
    }

    // import/loop.xml: eight points on a circle of radius 300 (a lap of about 1700), one shape
    // type each, flat edges, a dent on segment 0; a speed ring, a jump ring and one of no type.
    private static Course Build()
    {
        StringBuilder doc = new StringBuilder("<course><name>loop</name><graphic/><music/><points>");
        for (int i = 0; i < 8; i++)
            doc.Append($"<point idx=\"{i}\"><x>{(int)(300 * Math.Cos(i * 0.785))}</x><y>{40 + 10 * (i % 2)}</y><z>{(int)(300 * Math.Sin(i * 0.785))}</z><r>{10 * (i % 3)}</r></point>");
        doc.Append("</points><shapes>");
        for (int i = 0; i < 8; i++)
        {
            string section = $"<width>20</width><height>0</height><dent>{(i == 0 ? "0.3" : "0")}</dent>";
            doc.Append($"<shape idx=\"{i}\"><type>{Types[i]}</type><section_start>{section}</section_start><section_end>{section}</section_end></shape>");
        }
        doc.Append("</shapes><effects>");
        foreach (string e in new[] { "EFFECT_SPEED/1.5/CENTER/0.4", "EFFECT_JUMP/3.5/LEFT/0.3", "EFFECT_NONE/5.5/RIGHT/0.3" })
        {
            string[] f = e.Split('/');
            doc.Append($"<effect><type>{f[0]}</type><position>{f[1]}</position><location>{f[2]}</location><size>{f[3]}</size></effect>");
        }
        Directory.CreateDirectory("import");
        File.WriteAllText("import/loop.xml", doc + "</effects><sign/></course>");
        Course c = CourseObject.Make();
        c.Build(0, "loop.xml");
        return c;
    }

    // Track length from Fs a forward to Fs b, wrapping at pnum.
    private static float Along(Course c, float a, float b)
    {
        float d = 0;
        for (float f = a; f < b; f = Math.Min((int)f + 1, b))
            d += (Math.Min((int)f + 1, b) - f) * c.length[(int)f % c.pnum];
        return d;
    }

    private static Rv At(int i, float s, float t, float h = 0) => Rv.Set(i, s, t, h);

    private static void Near(Vec3 a, Vec3 b, float tol = 0.01f) => Assert.True((a - b).Length() < tol, $"{(a - b).Length()}");

    [Fact]
    public void ImportBuildsAPlayersCourse()
    {
        Course c = Build();
        Assert.Equal(8, c.pnum);
        Course.RoadType[] want = { Course.RoadType.R_WALL, Course.RoadType.R_TUNN, Course.RoadType.R_RAIL, Course.RoadType.R_FLAT,
            Course.RoadType.R_SIDE, Course.RoadType.R_NONE, Course.RoadType.R_WALL, Course.RoadType.R_WALL, Course.RoadType.R_WALL, Course.RoadType.R_TUNN };
        Assert.Equal(want, c.type[..10]);
        Assert.Equal(9f, c.g_w[6]); // ROAD_GUARDWIDE is a wall 9 wide

        // The speed ring in the middle of segment 1, the jump ring against the left edge of 3.
        Effect e = c.effect;
        Assert.Equal(2, e.num);
        Assert.Equal(new[] { Effect.State.Lev1, Effect.State.Lev2 }, e.tp[..2]);
        Assert.Same(Effect.JmpVec, e.sv[1]);
        Assert.Equal(1.5f, e.rv[0].GetFs(), 3);
        Near(e.vec[0], c.GetPoint(At(1, 0.5f, 0)));
        Assert.Equal(0.4f * c.GetWide(1, 0.5f), e.siz[0].x, 3);
        Near(e.vec[1], c.GetPoint(At(3, 0.5f, 0)) - 0.7f * c.GetWide(3, 0.5f) * c.GetMatrix(At(3, 0.5f, 0)).vx);

        // The start 900 before the line, the rival a share of three laps ahead, the target times.
        Assert.Equal(900f, Along(c, c.start_pos, c.pnum), 0);
        Assert.Equal(c.lengthtotal * Rule.rivalAdvance() * 3, Along(c, c.start_pos, c.rival_top), 0);
        float lap = (6521 - 5508) * (1 - Rule.machineBasis()) + 5508;
        Assert.Equal(new[] { 10 * (int)(lap * 3 * 1.01f / 10), 10 * (int)(lap * 3 * 1.025f / 10), 10 * (int)(lap * 3 * 1.04f / 10) }, c.basis_tim);
    }

    [Fact]
    public void TrackAndRingsFollowTheirRules()
    {
        Course c = Build();
        for (int i = 0; i < c.pnum; i++)
        {
            Near(c.GetPoint(At(i, 1, 0)), c.GetPoint(At((i + 1) % c.pnum, 0, 0)));
            Assert.Equal(c.GetWide(i, 0.3f), (c.GetPointB(At(i, 0.3f, 1)) - c.GetPoint(At(i, 0.3f, 0))).Length(), 3);
        }

        // Segment 0 is dented: the surface's normal leans with the slope across the road.
        Vec3 across = c.GetPointB(At(0, 0.5f, 0.51f)) - c.GetPointB(At(0, 0.5f, 0.49f));
        Vec3 normal = c.GetMatrixB(At(0, 0.5f, 0.5f)).vy;
        Assert.Equal(0, Vec3.Dot(normal, Vec3.Normalize(across)), 3);
        Assert.True(Vec3.Dot(normal, c.GetMatrix(At(0, 0.5f, 0.5f)).vy) is > 0.5f and < 0.999f);

        // A machine just above the speed ring is in it; beside it or a little further on, not.
        Rv rv = At(1, 0.5f, 0.1f, 1);
        Assert.Equal(0, c.effect.Check(rv, c.GetPointB(rv)));
        Assert.Equal(-1, c.effect.Check(At(1, 0.5f, 0.6f, 1), c.GetPointB(At(1, 0.5f, 0.6f, 1))));
        Assert.Equal(-1, c.effect.Check(At(1, 0.6f, 0, 1), c.GetPointB(At(1, 0.6f, 0, 1))));
    }
}
