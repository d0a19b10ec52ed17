using System;
using System.IO;
using System.Text;
using Xunit;

public class CourseFileTests : IDisposable
{
    private readonly string home = Directory.GetCurrentDirectory();
    private readonly string dir = Directory.CreateTempSubdirectory().FullName;

    public CourseFileTests()
    {
        Directory.SetCurrentDirectory(dir);
        Assert.Empty(CourseLoader.list("create", "*.txt")); // and makes the missing folder
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(home);
        Directory.Delete(dir, true);
    }

    // A player's create/*.txt: n points on a circle of radius r, no shapes and no effects.
    private static CourseData Created(int n, float r = 300)
    {
        StringBuilder doc = new StringBuilder("<course><name>LOOP</name><points>");
        for (int i = 0; i < n; i++)
            doc.Append($"<point idx=\"{i}\"><x>{r * MathF.Cos(i * 6.2832f / n)}</x><y>40.5</y><z>{r * MathF.Sin(i * 6.2832f / n)}</z><r>0</r></point>");
        File.WriteAllText("create/" + n + ".txt", doc + "</points></course>");
        return CourseLoader.load("create", n + ".txt");
    }

    /// <summary>
    /// Asserts that check gives exactly one note and that the note holds the word.
    /// </summary>
    private static void Fault(CourseData d, string word) => Assert.Contains(word, Assert.Single(CourseChecker.check(d)));

    [Fact]
    public void CheckerGivesOneNotePerFault()
    {
        CourseData d = Created(8);
        Assert.Null(d.effects);
        // Eight points with no shapes give eight notes, and after addShape there are none.
        Assert.Equal(8, CourseChecker.check(d).Count);
        CourseChecker.addShape(d);
        Assert.Empty(CourseChecker.check(d));
        Assert.Equal(20, d.shapeAtIndex(7).end.width);
        Assert.Equal("ROAD_NORMAL", d.shapeAtIndex(7).type);

        CourseData big = Created(71);
        CourseChecker.addShape(big);
        Fault(big, "70");
        CourseData few = Created(2);
        CourseChecker.addShape(few);
        Assert.Contains("3個", CourseChecker.check(few)[0]);
        d.points[1].idx = 0;
        Fault(d, "idx");
        d.points[1].idx = 1;
        d.shapes = Array.FindAll(d.shapes, s => s.idx != 3);
        Fault(d, "ポイント3");
        CourseChecker.addShape(d);
        d.effects = new[] { new EffectData { position = 8 }, new EffectData { position = 8.5f } };
        Fault(d, "2番目");
        d.effects = null;
        // Halving the radius from 300 to 150 shrinks the eight-sided lap from about
        // 16·300·sin(π/8) ≈ 1837 to about 918, and check then gives a note naming 1000.
        foreach (Point p in d.points) { p.x /= 2; p.z /= 2; }
        Fault(d, "1000");
    }

    [Fact]
    public void SignSurvivesSaveAndFailsOnChange()
    {
        CourseData d = Created(5);
        Assert.False(CourseLoader.checkSign(d));
        CourseChecker.addShape(d);
        CourseLoader.addSign(d);
        Assert.True(CourseLoader.checkSign(d));
        CourseLoader.save(d, "create/output", "5.xml");
        CourseData e = CourseLoader.load("create/output", "5.xml");
        Assert.True(CourseLoader.checkSign(e));
        Assert.Equal("5.xml", Assert.Single(CourseLoader.list("create/output", "*.XML")).Name);
        e.points[2].x += 0.001f;
        Assert.False(CourseLoader.checkSign(e));
    }
}
