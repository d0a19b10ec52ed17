using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scenes share the engine's static state and the working directory: no two tests at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests {

	/// <summary>Starts a scene in a fresh working directory holding import/ and create/.</summary>
	public static string Start(string scene) {
		string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(dir, "import"));
		Directory.CreateDirectory(Path.Combine(dir, "create"));
		Directory.SetCurrentDirectory(dir);
		Host.Quit = false;
		EngineHost.quitRequested = false;
		Time.timeScale = 1;
		Assert.True(Host.Load(scene));
		Host.Report();
		return dir;
	}

	/// <summary>
	/// A player's course: n points on a circle of radius r; shapes and a sign for import/, effects
	/// if asked.
	/// </summary>
	public static void WriteCourse(string folder, string file, int n, float r, bool effects) {
		CourseData data = new CourseData();
		data.name = Path.GetFileNameWithoutExtension(file);
		data.points = new Point[n];
		for (int i = 0; i < n; i++) {
			float a = 6.2832f * i / n;
			data.points[i] = new Point { idx = i, x = r * Mathf.Cos(a), y = 40, z = r * Mathf.Sin(a) };
		}
		if (effects) data.effects = new[] { new EffectData { type = "EFFECT_SPEED", position = 1.5f, location = "CENTER", size = 1 } };
		if (folder == "import") {
			CourseChecker.addShape(data);
			CourseLoader.addSign(data);
		}
		CourseLoader.save(data, folder, file);
	}

	[Fact]
	public void LogoShowsTheSplashAndStaysWhenTheGenuineCheckRefuses() {
		Application.SetGenuineForTest(false);
		Start("Logo");
		string before = Host.Do("wait 20");
		Assert.DoesNotContain("RAINGRAPH", before);
		Assert.DoesNotContain("logo", before);
		string shown = Host.Do("wait 10");
		Assert.Contains("RAINGRAPH", shown);
		Assert.Contains("sounds: logo", shown);
		Host.Do("wait 150");
		Assert.Equal("Logo", Host.Scene);

		Application.SetGenuineForTest(true);
		Start("Logo");
		Host.Do("wait 150");
		Application.SetGenuineForTest(false);
		Assert.Equal("Menu", Host.Scene);
	}

	[Fact]
	public void CheckDrawsEachNoteOnItsOwnLineUpToTwenty() {
		List<string> notes = new List<string>();
		for (int i = 0; i < 25; i++) notes.Add("note " + i);
		CheckController.notes = notes;
		Start("Check");
		string shown = Host.Do("wait 2");
		Assert.Contains("  note 0\n", shown);
		Assert.Contains("  note 19\n", shown);
		Assert.DoesNotContain("note 20", shown);
	}
}
