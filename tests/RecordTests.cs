/*
 * Tests the static Record tables through the game's own API. Update reports whether a result was
 * accepted, Save writes the tables to the PlayerPrefs keys in Keys, and Load reads them back. Each
 * test first clears the shared tables with Erase and then Load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordTests {

	/// <summary>
	/// The test copies these keys across a Clear to show that Load restores results from the stored
	/// strings alone.
	/// </summary>
	static readonly string[] Keys = {
		"pos21", "pos22", "pos23", "pos24", "pos25", "pos11", "pos12", "pos13", "pos14", "pos15",
		"posR1", "posR2", "posR3", "posR4", "posR5", "tim2", "tim1", "timR", "sld2", "sld1", "sldR" };

	/// <summary>Empties every table through the game's own Erase and Load.</summary>
	static void Clear() {
		Record.Erase();
		Record.Load();
	}

	[Fact]
	public void UpdateKeepsTheBetterResultAndSaveLoadBringsItBack() {
		Clear();
		Assert.True(Record.Update(State.ModeRace, State.TitleAS2, 1, 2, 3, 10));
		// A lower result, 4, for the same slot is refused, so 10 stays.
		Assert.False(Record.Update(State.ModeRace, State.TitleAS2, 1, 2, 3, 4));
		Assert.True(Record.Update(State.ModeRace, State.TitleAS2, 1, 2, 4, 7));
		Assert.True(Record.Update(State.ModeTime, State.TitleAS1, 0, 5, 5, 2));
		Record.Save();
		// The snapshot is taken before Clear, because Erase overwrites these keys.
		string[] saved = Keys.Select(PlayerPrefs.GetString).ToArray();
		Clear();
		// The slot reads 0 here, so the later 10 can only come from the restored strings.
		Assert.Equal(0, Record.Result(State.ModeRace, State.TitleAS2, 1)[2, 3]);
		for (int i = 0; i < Keys.Length; i++) PlayerPrefs.SetString(Keys[i], saved[i]);
		Record.Load();
		Assert.Equal(10, Record.Result(State.ModeRace, State.TitleAS2, 1)[2, 3]);
		Assert.Equal(7, Record.Result(State.ModeRace, State.TitleAS2, 1)[2, 4]);
		Assert.Equal(2, Record.Result(State.ModeTime, State.TitleAS1)[5, 5]);
	}

	[Fact]
	public void ProgressAndUnlockRules() {
		Clear();
		Assert.Equal(100, Record.Progress(State.ModeRace, State.TitleUGC));
		Assert.Equal(1, Record.AvailableDensity(State.TitleAS2));
		Assert.Equal(new[] { true, false, false, false, false, false, false }, Record.AvailableStage(State.ModeRace, State.TitleAS2));
		for (int c = 0; c < 5; c++) Record.Update(State.ModeRace, State.TitleAS2, 0, 0, c, 10);
		Record.Update(State.ModeRace, State.TitleAS2, 0, 1, 0, 5);
		// 55 of 350 points; stage 0 full opens stage 1 and the fourth machine.
		Assert.Equal(15, Record.Progress(State.ModeRace, State.TitleAS2));
		// Stage 0 holds 5 courses at 10 each, which is 50 points and 100%. Stage 1 holds 5 of 50,
		// which is 10%.
		Assert.Equal(new[] { 100, 10, 0, 0, 0, 0, 0 }, Record.ProgressCourse(State.ModeRace, State.TitleAS2));
		Assert.Equal(new[] { true, true, false, false, false, false, false }, Record.AvailableStage(State.ModeRace, State.TitleAS2));
		Assert.Equal(new[] { true, true, true, true, false, false, false, false, false, false }, Record.AvailableMachine(State.ModeRace, State.TitleAS2));
		for (int s = 0; s < 7; s++) for (int c = 0; c < 5; c++) Record.Update(State.ModeRace, State.TitleAS2, 0, s, c, 10);
		Assert.Equal(2, Record.AvailableDensity(State.TitleAS2));

		Record.Save();
		Record.Erase();
		string word = PlayerPrefs.GetString("pos21");
		Assert.EndsWith("@#!", word);
		// After Erase, every key holds the same string, and it ends in "@#!".
		Assert.All(Keys, key => Assert.Equal(word, PlayerPrefs.GetString(key)));
		Record.Load();
		// Loading the erased strings gives zero progress in both titles.
		Assert.Equal(0, Record.Progress(State.ModeRace, State.TitleAS2));
		Assert.Equal(0, Record.Progress(State.ModeRace, State.TitleAS1));

		Record.LoadTest();
		// Entry [6, 2] at density 2 reads 10 after LoadTest.
		Assert.Equal(10, Record.Result(State.ModeRace, State.TitleAS2, 2)[6, 2]);
	}
}
