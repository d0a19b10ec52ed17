/*
 * Plays whole races through the Host: Enter writes a short course and picks it from the menu, and
 * Drive steers the player's machine frame by frame until a text is drawn. The tests follow the
 * countdown, laps and results, the pause, wall damage, the signed copy that a finished created
 * course leaves in create/output, rings that push, and rival contact that costs shield.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RaceTests {

	/// <summary>
	/// Returns the first match in EngineHost.live, which keeps creation order, or null if there is
	/// none.
	/// </summary>
	static T Find<T>(System.Func<T, bool> match) where T : Component {
		foreach (GameObject go in EngineHost.live) {
			T c = go.GetComponent<T>();
			if (c != null && match(c)) return c;
		}
		return null;
	}

	/// <summary>The player's machine: the Machine whose pc is true.</summary>
	static Machine Player() {
		return Find<Machine>(m => m.pc);
	}

	/// <summary>
	/// Plays frames as a player until the screen shows the text: each frame it holds left or right
	/// from where the machine stands across the road and how it heads against the road.
	/// </summary>
	static string Drive(string until, int frames = 3000) {
		Course course = Find<GameController>(g => true).course;
		for (int i = 0; i < frames && !EngineHost.drawn.Contains(until); i++) {
			Machine m = Player();
			// u adds the place across the road, t, to three times how far the heading points along
			// the road's x axis; for example, t = 0.1 while heading straight along the road gives
			// u = 0.1, so left is held.
			float u = m.rv.t + 3 * Vec3.Dot(m.mat.vz, course.GetMatrix(m.rv).vx);
			EngineHost.keys.Clear();
			if (u > 0.05f) EngineHost.keys.Add(KeyCode.LeftArrow);
			if (u < -0.05f) EngineHost.keys.Add(KeyCode.RightArrow);
			Host.Frame();
		}
		// Keys are cleared so that later Host commands do not keep steering.
		EngineHost.keys.Clear();
		return Host.Report();
	}

	/// <summary>Writes a short course and goes from the title through the menu to the Game scene.</summary>
	static string Enter(string folder, string file, bool effects) {
		string dir = SceneTests.Start("Menu");
		SceneTests.WriteCourse(folder, file, 8, 200, effects);
		MenuTests.Choose(folder == "import" ? "IMPORT" : "CREATE", Path.GetFileNameWithoutExtension(file).ToUpper());
		Assert.Equal("Game", Host.Scene);
		return dir;
	}

	[Fact]
	public void RaceRunsFromTheCountdownToTheResults() {
		Enter("create", "loop.txt", false);
		string countdown = Host.Do("wait 1");
		Assert.Contains("LOOP", countdown);
		Assert.Contains("GET 1ST PLACE", countdown);
		Assert.Contains("[PAUSE]", countdown);
		// The course name still shows after 280 more frames, and START appears only after 30 more.
		Assert.Contains("LOOP", Host.Do("wait 280"));
		Assert.Contains("START", Host.Do("wait 30"));
		string race = Drive("LAP 1/3");
		Assert.Contains("TIME 0:00", race);
		Assert.Matches(@"PLACE \d+/20", race);
		Assert.Contains("SHIELD 100%", race);
		Assert.Contains("LAP 2/3", Drive("LAP 2/3"));
		Assert.Contains("FINISH", Drive("FINISH"));
		string results = Drive("[RETRY]", 400);
		Assert.Matches(@"(\d+(ST|ND|RD|TH) PLACE|OUT OF RANGE)", results);
		Assert.Matches(@"TIME \d:\d\d:\d\d", results);
		Assert.Contains("[MENU]", results);
		Host.Do("click RETRY");
		Assert.Contains("GET 1ST PLACE", Host.Do("wait 110"));
	}

	[Fact]
	public void PauseHoldsTheRaceUntilBack() {
		Enter("create", "loop.txt", false);
		Drive("LAP 1/3");
		string pause = Host.Do("click PAUSE");
		Assert.Contains("PAUSE", pause);
		Assert.Contains("[RETRY]", pause);
		Assert.Contains("[MENU]", pause);
		Assert.Contains("[BACK]", pause);
		Assert.DoesNotContain("TIME", pause);
		Machine m = Player();
		// Track place and race time are read before waiting, and 100 paused frames must leave both
		// unchanged.
		float fs = m.rv.GetFs();
		int runtime = m.runtime;
		Host.Do("wait 100");
		Assert.Equal(fs, m.rv.GetFs());
		Assert.Equal(runtime, m.runtime);
		Assert.Contains("TIME", Host.Do("click BACK"));
		Drive("", 30);
		Assert.True(m.runtime > runtime);
		Host.Do("click PAUSE");
		Host.Do("click MENU");
		Assert.Contains("[IMPORT]", Host.Do("wait 110"));
	}

	[Fact]
	public void HittingTheWallsRetiresTheMachine() {
		Enter("create", "loop.txt", false);
		Drive("LAP 1/3");
		Host.Do("right 60");
		Assert.True(Player().power < 100);
		string retired = Host.Do("right 600");
		Assert.Contains("RETIRED", retired);
		Assert.Contains("[RETRY]", retired);
		Assert.Contains("[MENU]", retired);
		Assert.DoesNotContain("LAP", retired);
	}

	[Fact]
	public void FinishingACreatedCourseKeepsItSigned() {
		string dir = Enter("create", "loop.txt", false);
		Drive("[MENU]", 4000);
		Host.Do("click MENU");
		Host.Do("wait 110");
		Assert.Equal("Menu", Host.Scene);
		// Finishing a created course leaves a signed copy in create/output, without effects and
		// with all eight shapes, which can then be imported.
		CourseData kept = CourseLoader.load("create/output", "loop.xml");
		Assert.True(CourseLoader.checkSign(kept));
		Assert.Null(kept.effects);
		Assert.Equal(8, kept.shapes.Length);

		File.Copy(Path.Combine(dir, "create/output/loop.xml"), Path.Combine(dir, "import/loop.xml"));
		Host.Load("Menu");
		Host.Do("click IMPORT");
		Assert.Contains("[LOOP]", Host.Do("click " + Param.str_machine[0]));
		Host.Do("click LOOP");
		Assert.Contains("GET 1ST PLACE", Host.Do("wait 110"));
	}

	[Fact]
	public void RingsPushAndRivalsCostShield() {
		Enter("import", "ring.xml", true);
		Drive("LAP 1/3");
		Machine m = Player();
		float before = 0;
		// before keeps the speed from the last frame before the ring set Lev1, so ten frames later
		// the push shows as a higher speed.
		for (int i = 0; i < 600 && m.effect_type != Effect.State.Lev1; i++) {
			before = m.speed.Length();
			Drive("", 1);
		}
		Assert.Equal(Effect.State.Lev1, m.effect_type);
		Drive("", 10);
		Assert.True(m.speed.Length() > before);

		Machine rival = Find<Machine>(r => !r.pc);
		// The rival is placed 0.1 to the side of the player with the same orientation, so the hit
		// test against a rival array of one must take shield.
		rival.vec = m.vec + Vec3.Set(0.1f, 0, 0);
		rival.mat = m.mat;
		float power = m.power;
		Machine.HitTest_MachineRival_Hit(m, new[] { rival }, 1);
		Assert.True(m.power < power);
	}
}
