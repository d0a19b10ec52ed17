/// <summary>
/// Shared game selection held in static fields, together with the numeric mode and title codes that
/// Record switches on. Reset returns every selection to its first value and clears ImportName,
/// leaving the screen size unchanged.
/// </summary>
public class State {

	public const int ModeRace=0;
	public const int ModeTime=1;
	public const int ModeLife=2;

	public const int TitleAS2=0;
	public const int TitleAS1=1;
	public const int TitleASR=2;
	public const int TitleUGC=3;

	public const int ImportModeImport=0;
	public const int ImportModeCreate=1;

	public static int Mode;
	public static int Title;
	public static int DensityLev;
	public static int MachineNum;
	public static int StageNum;
	public static int CourseNum;

	public static int ImportMode;
	public static string ImportName;

	public static int ScreenWidth  = 1280;
	public static int ScreenHeight =  720;

	public static void Reset(){
		Mode = ModeRace;
		Title = TitleAS2;
		DensityLev = 0;
		MachineNum = 0;
		StageNum = 0;
		CourseNum = 0;
		ImportMode = ImportModeImport;
		ImportName = string.Empty;
	}

}
