/*
 * Drives the title menu through Host commands that queue button clicks or wait frames and return
 * what was drawn. The tests cover the title's buttons, the machine picker, the paged course list
 * and the checks made before a course starts. SceneTests.Start sets up a fresh Menu scene and, as
 * it is used here, returns its folder, where the test course files are written.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void TitleOffersImportCreateWebsiteAndExit() {
		SceneTests.Start("Menu");
		string title = Host.Do("wait 1");
		Assert.Contains("ACE SPEEDER 3", title);
		Assert.Contains("[IMPORT]", title);
		Assert.Contains("[CREATE]", title);
		Assert.Contains("opened: http://www.studio.example", Host.Do("click WEBSITE"));
		Assert.Contains("LOADING", Host.Do("click EXIT"));
		Assert.False(Host.Quit);
		// Exit shows the loading screen first and asks to quit only after that screen is waited
		// out.
		Host.Do("wait 110");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void MachineSelectCyclesTheTenMachines() {
		SceneTests.Start("Menu");
		string first = Host.Do("click IMPORT");
		Assert.Contains("MACHINE", first);
		Assert.Contains("[" + Param.str_machine[0] + "]", first);
		Assert.Contains("SPEED " + Param.str_spec[0] + " SHIELD", first);
		// Going left from the first machine wraps to the tenth, index 9, and going right twice
		// then moves from 9 to 0 and then to 1.
		Assert.Contains("[" + Param.str_machine[9] + "]", Host.Do("click <<"));
		Host.Do("click >>");
		Assert.Contains("[" + Param.str_machine[1] + "]", Host.Do("click >>"));
		Assert.Contains("[IMPORT]", Host.Do("click BACK"));
	}

	[Fact]
	public void CourseListPagesFiveNamesWithoutExtension() {
		SceneTests.Start("Menu");
		Host.Do("click CREATE");
		Assert.Contains("NO FILE", Host.Do("click " + Param.str_machine[0]));

		string dir = SceneTests.Start("Menu");
		// Seven .txt files make two pages, C0 to C4 and then C5 and C6, shown in upper case
		// without extension, and the .xml file is not listed under CREATE.
		for (int i = 0; i < 7; i++) File.WriteAllText(Path.Combine(dir, "create", "c" + i + ".txt"), "");
		File.WriteAllText(Path.Combine(dir, "create", "other.xml"), "");
		Host.Do("click CREATE");
		string page1 = Host.Do("click " + Param.str_machine[0]);
		Assert.Contains("[C4]", page1);
		Assert.DoesNotContain("C5", page1);
		Assert.DoesNotContain("[<<]", page1);
		string page2 = Host.Do("click >>");
		Assert.Contains("[C6]", page2);
		Assert.DoesNotContain("C4", page2);
		Assert.DoesNotContain("OTHER", page2);
		Assert.Contains("[C0]", Host.Do("click <<"));
	}

	/// <summary>Picks the file from the list and waits out the loading screen.</summary>
	public static string Choose(string mode, string name) {
		// The machine click picks the first machine before the list appears, and 110 frames of
		// waiting cover the loading screen in these tests.
		Host.Do("click " + mode);
		Host.Do("click " + Param.str_machine[0]);
		Host.Do("click " + name);
		return Host.Do("wait 110");
	}

	[Fact]
	public void ImportStartsSignedSoundCoursesOnly() {
		SceneTests.Start("Menu");
		SceneTests.WriteCourse("import", "good.xml", 8, 300, false);
		Choose("IMPORT", "GOOD");
		Assert.Equal("Game", Host.Scene);

		SceneTests.Start("Menu");
		SceneTests.WriteCourse("import", "plain.xml", 8, 300, false);
		CourseData data = CourseLoader.load("import", "plain.xml");
		// Removing the sign and saving again leaves the course unsigned, so importing it goes to
		// the Check scene.
		data.sign = null;
		CourseLoader.save(data, "import", "plain.xml");
		Assert.Contains("認証されていない", Choose("IMPORT", "PLAIN"));
		Assert.Equal("Check", Host.Scene);

		SceneTests.Start("Menu");
		SceneTests.WriteCourse("import", "small.xml", 8, 100, false);
		Assert.Contains("1000", Choose("IMPORT", "SMALL"));
		Assert.Equal("Check", Host.Scene);
	}

	[Fact]
	public void CreateChecksTheCourseThenStartsIt() {
		SceneTests.Start("Menu");
		SceneTests.WriteCourse("create", "fx.txt", 8, 300, true);
		string fx = Choose("CREATE", "FX");
		Assert.Equal("Check", Host.Scene);
		Assert.Contains("エフェクト", fx);
		Assert.Equal(2, CheckController.notes.Count);

		SceneTests.Start("Menu");
		SceneTests.WriteCourse("create", "two.txt", 2, 300, false);
		Assert.Contains("3個", Choose("CREATE", "TWO"));
		Assert.Equal("Check", Host.Scene);

		SceneTests.Start("Menu");
		SceneTests.WriteCourse("create", "loop.txt", 8, 300, false);
		Choose("CREATE", "LOOP");
		Assert.Equal("Game", Host.Scene);
	}
}
