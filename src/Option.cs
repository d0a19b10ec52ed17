/// <summary>
/// Names for the numbers the rest of the game stores: the values match State's modes, Machine's
/// RUNMODE_ numbers and GameController's GAME_ phases.
/// </summary>
public class Option
{
    public enum GameMode
    {
        Journey = State.ModeRace,
        TimeAttack = State.ModeTime,
        Survival = State.ModeLife
    }

    public enum GameStage
    {
        Rosso, Giallo, Verde, Blu, Violetto, Nero, Bianco
    }

    public enum MachineRunmode
    {
        ForwardBackup = Machine.RUNMODE_AUTO,
        Forward = Machine.RUNMODE_RACE,
        Falling = Machine.RUNMODE_FALL,
        Inside = Machine.RUNMODE_BURN,
        Exit = Machine.RUNMODE_DOWN
    }

    public enum MachineState
    {
        MACHINE_NORMAL = Machine.MACHINE_RUN
    }

    public enum EffectCameraMotion
    {
        EfBackU, EfBackD, EfZoomL, EfZoomR, EfRollL, EfRollR, EfHRollL, EfHRollR,
        EfLongL, EfLongR, EfLRollL, EfLRollR, EfNeckL, EfNeckR
    }

    public enum CourseImportMode
    {
        CUSTOM = State.ImportModeCreate
    }
}

public enum GameMainMenu
{
    MENU_COUNTDOWN = GameController.GAME_INIT,
    MENU_START = GameController.GAME_START,
    MENU_RACE = GameController.GAME_RACE,
    MENU_END = GameController.GAME_EVENT,
    MENU_EXIT = GameController.GAME_FINISH
}
