/*
 * Runs one race scene from setup to result. Start builds the course, creates the player machine
 * and the rivals from one prefab, places them on the grid and sets light, background and fog. Proc
 * then steps a phase machine (countdown, start, race, end, exit) once per tick: it updates every
 * machine, runs collision tests, picks a camera motion and drives the looping sounds. OnGUI draws
 * each phase's HUD and menus and handles pause and the scene change. The phases share MainMenu,
 * which selects the branch, and MainTime, which counts ticks since the current phase began and is
 * reset to 0 at each transition.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : Process
{
    public const int
        GAME_INIT = 0,
        GAME_START = 1,
        GAME_RACE = 2,
        GAME_EVENT = 3,
        GAME_FINISH = 4;

    public Course course;
    public CameraBehaviour cameraInst;
    public new Light lightInst;
    public SoundPlayer soundPlayer;
    public GameResource resource;

    public Machine MachinePrefab;
    /// <summary>
    /// The player's machine; the rivals live in a fixed array of 49 slots, of which only the first
    /// rival_num are created and updated, so rival_num must never exceed 49.
    /// </summary>
    private Machine machine;
    private int rival_num;
    private Machine[] rival = new Machine[49];

    /// <summary>
    /// MainMenu holds a GameMainMenu value cast to int and picks the branch in both Proc and OnGUI.
    /// MainTime is the tick count within that phase and is only advanced at the end of Proc.
    /// </summary>
    public int MainMenu;
    public int MainTime;

    /// <summary>
    /// Pause flag; while it is set, Proc returns early and OnGUI shows only the pause menu. It is
    /// set together with Time.timeScale = 0.
    /// </summary>
    private bool pauseMenu;
    /// <summary>
    /// Once exit_flag is set, OnGUI counts exit_time up and then loads the scene named in
    /// exit_next, either "Game" for a retry or "Menu".
    /// </summary>
    private bool exit_flag;
    private int exit_time;
    private string exit_next;

    // 試験的コード
    private int score;
    /// <summary>
    /// Result tier shown on the finish screen: 10 - place in Journey, 0 to 3 for the other modes.
    /// It is filled together with score when the last lap ends.
    /// </summary>
    private int rate;
    private bool update;
    private int lastrate;

    /// <summary>
    /// Scene setup. The static Machine setters must run before any machine is instantiated, and vec
    /// and mat are derived from each machine's rv right after rv is placed.
    /// </summary>
    private void Start()
    {
        State.Mode = (int)Option.GameMode.Journey;
        State.Title = 3;

        if (State.Mode == (int)Option.GameMode.Journey)
        {
            // A Journey count grows by 10 per density level, e.g. DensityLev 1 gives 20 + 10 - 1 =
            // 29 rivals.
            rival_num = 20 + 10 * State.DensityLev - 1;
        }
        else
        {
            rival_num = 0;
        }
        // The count used from here on is 19 rivals, so 20 machines race in total; the line
        // replaces either value chosen above.
        rival_num = 19;

        Rule.directGame(State.MachineNum, rival_num);

        // With Title set to 3 above, the course is built from the import mode and file name, not
        // from stage and course numbers.
        if (State.Title == 3)
        {
            course.Build(State.ImportMode, State.ImportName);
        }
        else
        {
            course.Build(State.Title, State.StageNum, State.CourseNum);
        }

        // The music index comes from the course just built, so the course must be built before
        // this call.
        resource.LoadMusic(course.music_num);
        // These static references are shared by every Machine and are set before the machines
        // below are created.
        Machine.SetCourse(course);
        Machine.SetCamera(cameraInst);
        Machine.SetSoundPlayer(soundPlayer);
        Machine.SetGameResource(resource);
        Machine.SetGameController(this);

        machine = Instantiate(MachinePrefab);
        // true marks the player's machine; rivals are created with false and then told their index
        // through SetRival.
        machine.Init(State.MachineNum, true);
        for (int i = 0; i < rival_num; ++i)
        {
            rival[i] = Instantiate(MachinePrefab);
            rival[i].Init(Rule.rivalType(i), false);
            rival[i].SetRival(i);
        }

        // The player starts at the course's start_pos with the other two coordinates at 0. vec and
        // mat are then read from the course for that rv, so the three stay consistent.
        machine.rv = Rv.Set(course.start_pos, 0f, 0f);
        machine.vec = course.GetPointB(machine.rv);
        machine.mat = course.GetMatrixB(machine.rv);

        for (int i = 0; i < rival_num; ++i)
        {
            // Each rival is placed along the span from start_pos to rival_top by the fraction
            // Rule.rivalPosition(i) returns, e.g. start 10, top 50 and fraction 0.5 give 30. If
            // Rand.f yields values from 0 to 1, the second coordinate is a random offset between
            // -0.8 and 0.8.
            rival[i].rv = Rv.Set(course.start_pos + (course.rival_top - course.start_pos) * Rule.rivalPosition(i), -0.8f + 1.6f * Rand.f(), 0f);
            rival[i].rv.DivFs();
            rival[i].vec = course.GetPointB(rival[i].rv);
            rival[i].mat = course.GetMatrixB(rival[i].rv);
        }

        cameraInst.Init();
        // The camera basis is reset to the player's starting orientation so the countdown shots
        // begin from the grid.
        cameraInst.ResetSmat(machine.mat);

        // Guide, flare and burn drawing share the same camera instance as the race camera.
        Guide.SetCamera(cameraInst);
        Flare1.SetCamera(cameraInst);
        Flare2.SetCamera(cameraInst);
        Burn.SetCamera(cameraInst);

        SetupEnvironment();
        // The scene always begins in the countdown phase at tick 0; Proc starts the music on that
        // first tick.
        MainMenu = (int)GameMainMenu.MENU_COUNTDOWN;
        MainTime = 0;
    }

    /// <summary>
    /// Chooses light colour, background colour, clip planes and fog from the stage number. Even
    /// stage numbers count as day, with no fog and a far clip of 4000. Odd ones are night, with fog
    /// and a shorter far clip.
    /// </summary>
    private void SetupEnvironment()
    {
        int stage = State.StageNum;
        bool day = stage % 2 == 0;
        Color bgColor = new Color(0f, 0f, 0f);
        Color lightColor = new Color(1f, 1f, 1f);

        // Stages not matched keep the defaults of a white light and a black background.
        switch(stage)
        {
            case (int)Option.GameStage.Rosso:
                lightColor = new Color(1f, 0.7f, 0.55f);
                break;

            case (int)Option.GameStage.Giallo:
                lightColor = new Color(1f, 0.75f, 0.5f);
                bgColor = new Color(0.6f, 0.5f, 0.1f);
                break;

            case (int)Option.GameStage.Verde:
                lightColor = new Color(0.7f, 0.75f, 0.8f);
                break;

            case (int)Option.GameStage.Blu:
                lightColor = new Color(0.7f, 0.75f, 0.8f);
                bgColor = new Color(0.2f, 0.4f, 0.6f);
                break;

            case (int)Option.GameStage.Violetto:
                lightColor = new Color(1f, 0.75f, 0.5f);
                break;

            case (int)Option.GameStage.Nero:
                lightColor = new Color(0.6f, 0.75f, 0.9f);
                bgColor = new Color(0.1f, 0.55f, 0.55f);
                break;

            case (int)Option.GameStage.Bianco:
                lightColor = new Color(0.6f, 0.75f, 0.9f);
                break;
        }
        // Moves each light channel 25% further away from 1, e.g. 0.7 becomes 1 - 0.3 * 1.25 =
        // 0.625, 0.55 becomes 0.4375, and a channel at 1 stays 1.
        lightColor = new Color(1 - (1 - lightColor.r) * 1.25f, 1 - (1 - lightColor.g) * 1.25f, 1 - (1 - lightColor.b) * 1.25f);
        // Darkens the background to 75%, e.g. a red of 0.6 becomes 0.45; at night this same colour
        // is used as the fog colour.
        bgColor = new Color(bgColor.r * 0.75f, bgColor.g * 0.75f, bgColor.b * 0.75f);

        Camera cameraControlling = cameraInst.GetComponent<Camera>();
        if (day)
        {
            lightInst.color = lightColor;
            cameraControlling.backgroundColor = bgColor;
            cameraControlling.nearClipPlane = 0.1f;
            cameraControlling.farClipPlane = 4000f;
            RenderSettings.fog = false;
        }
        else
        {
            lightInst.color = lightColor;
            cameraControlling.backgroundColor = bgColor;
            cameraControlling.nearClipPlane = 0.1f;
            // At night the fog runs from 200 to 1200 and the far clip is at 1800, so geometry is
            // fully fogged well before it is clipped.
            cameraControlling.farClipPlane = 1800f;
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = 200f;
            RenderSettings.fogEndDistance = 1200f;
            RenderSettings.fogColor = bgColor;
        }
    }

    /// <summary>
    /// One game tick. Every phase keeps the same order: Process the player, direct and Process the
    /// rivals, run the hit tests, then Plus on all machines, before the camera is chosen. After the
    /// phase switch come the shared start board, sound and camera updates, and then MainTime is
    /// advanced.
    /// </summary>
    protected override void Proc()
    {
        // ポーズ中
        if (pauseMenu)
        {
            soundPlayer.Stop(resource.iEngine);
            soundPlayer.Stop(resource.iBass);
            soundPlayer.Stop(resource.iRail);
            soundPlayer.Stop(resource.iWarning);
            return;
        }

        switch (MainMenu)
        {
            case (int)GameMainMenu.MENU_COUNTDOWN:
                {
                    machine.Process();

                    // Outside the race phase the rivals are directed with a progress value of 0.
                    Rule.directRival(0);
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Process();

                    // The Unhit variants are used in every phase except racing without a Spec
                    // effect, which uses the Hit variant for player-rival contact.
                    Machine.HitTest_MachineRival_Unhit(machine, rival, rival_num);
                    Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);

                    machine.Plus();
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Plus();

                    // CountdownStage: Camera effects
                    // 機体を中心に旋回
                    if (MainTime < 400)
                    {
                        float ct1 = MainTime / 400f;

                        float l1 = 1 + 2 * (1 - ct1);

                        Vec3 vk1 = Vec3.Set(l1 * Mathf.Sin(ct1), 0.7f, l1 * Mathf.Cos(ct1));
                        Vec3 pk1 = Vec3.Set(0, 0.5f, 0.2f);

                        cameraInst.SetFov(0.4f);
                        cameraInst.SetHandy(true);
                        cameraInst.SetSmat(machine.mat, machine.type);
                        cameraInst.LoopDollyParam(machine.rv, machine.settime);
                        cameraInst.StartCameraDolly(machine.vec, machine.mat, vk1, pk1, -0.5f * ct1);
                    }

                    // CameraDollyTo MachineBackCloseup 
                    if (400 <= MainTime && MainTime < 700)
                    {
                        float ct1 = (MainTime - 400) / 300f;

                        float l2 = 2 + 25 * (1 - ct1) * (1 - ct1);

                        Vec3 vk1 = Vec3.Set(0.1f, l2, 0);
                        Vec3 pk1 = Vec3.Set(0, 0.5f, 0);

                        cameraInst.SetFov(0.35f);
                        cameraInst.SetHandy(true);
                        cameraInst.SetSmat(machine.mat, machine.type);
                        cameraInst.LoopDollyParam(machine.rv, machine.settime);
                        cameraInst.StartCameraDolly(machine.vec, machine.mat, vk1, pk1, 1 - ct1 + 0.2f);
                    }


                    // CameraDollyTo MachineSideBack
                    if (700 <= MainTime && MainTime < 1000)
                    {
                        float ct1 = (MainTime - 700) / 300f;

                        float l3 = 5 * ct1;

                        Vec3 vk1 = Vec3.Set(1.1f, 0.3f + 0.2f * l3, -l3);
                        Vec3 pk1 = Vec3.Set(0, 0.3f + 0.1f * l3, 0);

                        cameraInst.SetFov(0.3f);
                        cameraInst.SetHandy(true);
                        cameraInst.SetSmat(machine.mat, machine.type);
                        cameraInst.LoopDollyParam(machine.rv, machine.settime);
                        cameraInst.StartCameraDolly(machine.vec, machine.mat, vk1, pk1, 0);
                    }

                    // StaightChaseCamera
                    if (1000 <= MainTime)
                    {
                        cameraInst.SetFov(0.5f);
                        cameraInst.SetHandy(false);
                        cameraInst.ResetSmat(machine.mat);
                        cameraInst.LoopDollyParam(machine.rv, machine.settime);
                        cameraInst.StartCamera01(machine.vec, machine.mat, 0);
                    }

                    // MainTime is 0 only on the first countdown tick, so the looped music is
                    // started once.
                    if (MainTime == 0)
                    {
                        soundPlayer.Play(resource.iMusic, true);
                    }

                    if (MainTime >= 1000)
                    {
                        MainMenu = (int)GameMainMenu.MENU_START;
                        MainTime = 0;
                    }
                }
                break;

            case (int)GameMainMenu.MENU_START:
                {
                    machine.Process();

                    Rule.directRival(0);
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Process();

                    Machine.HitTest_MachineRival_Unhit(machine, rival, rival_num);
                    Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);

                    machine.Plus();
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Plus();

                    cameraInst.SetHandy(false);
                    cameraInst.SetSmat(machine.mat, machine.type);
                    cameraInst.LoopDollyParam(machine.rv, machine.settime);
                    cameraInst.StartCamera01(machine.vec, machine.mat, MainTime);

                    // Until tick 200 the machine runs unchanged. From 200 to 279 rollk and motr
                    // are multiplied each tick by a factor falling from 1 to about 0.9. From 280
                    // to 299 the factor falls from 0.9 towards 0. From tick 300 on both are held
                    // at 0.
                    if (MainTime < 200)
                    {
                        // 通常走行
                    }
                    else if (MainTime < 280)
                    {
                        // ct runs from 0 at tick 200 to 79/80 at tick 279. Because the factor is
                        // applied every tick, the reduction compounds.
                        float ct = (MainTime - 200) / 80f;

                        machine.rollk *= 1 - 0.1f * ct;
                        machine.motr *= 1 - 0.1f * ct;
                    }
                    else if (MainTime < 300)
                    {
                        float ct = (MainTime - 280) / 20f;

                        machine.rollk *= 0.9f - 0.9f * ct;
                        machine.motr *= 0.9f - 0.9f * ct;
                    }
                    else
                    {
                        machine.rollk = 0;
                        machine.motr = 0;
                    }

                    // The race phase begins when the machine reports a lap change. The player is
                    // set to forward running in the normal state, each rival to forward, and the
                    // start sound plays.
                    if (machine.rapchange)
                    {
                        MainMenu = (int)GameMainMenu.MENU_RACE;
                        MainTime = 0;

                        machine.ChangeRunmode((int)Option.MachineRunmode.Forward);
                        machine.ChangeState((int)Option.MachineState.MACHINE_NORMAL);
                        for (int i = 0; i < rival_num; ++i)
                            rival[i].ChangeRunmode((int)Option.MachineRunmode.Forward);
                        soundPlayer.Play(resource.iStart, false);
                    }
                }
                break;

            case (int)GameMainMenu.MENU_RACE:
                {
                    machine.Process();

                    // Race progress as a fraction: e.g. lap 1, 100 points per lap, GetFs 50 and 3
                    // laps give (100 + 50) / 300 = 0.5. This value steers the rivals through
                    // Rule.directRival.
                    float ra = (machine.rap * course.pnum + machine.rv.GetFs()) / (course.rap * course.pnum);

                    Rule.directRival(ra);
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Process();

                    // During a Spec effect the player passes through rivals; otherwise
                    // player-rival contact uses the Hit test. Rival-rival contact always uses the
                    // Unhit test.
                    if (machine.effect_type == Effect.State.Spec)
                    {
                        Machine.HitTest_MachineRival_Unhit(machine, rival, rival_num);
                        Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);
                    }
                    else
                    {
                        Machine.HitTest_MachineRival_Hit(machine, rival, rival_num);
                        Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);
                    }

                    machine.Plus();
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Plus();

                    // RaceStage: Camera effects
                    switch (machine.runmode)
                    {
                        case (int)Option.MachineRunmode.Forward:
                        case (int)Option.MachineRunmode.ForwardBackup:
                            {
                                // エフェクト演出
                                if (machine.effect_type == Effect.State.Spec && machine.effect_time < course.effect.tim[machine.effect_num])
                                {
                                    float ct = machine.effect_time / (float)course.effect.anitim[machine.effect_num];
                                    if (ct > 1) ct = 1;

                                    cameraInst.SetHandy(true);
                                    cameraInst.SetSmat(machine.mat, machine.type);
                                    cameraInst.LoopSpecParam();

                                    // Any effect_cam value not listed leaves the camera with only
                                    // the handy, basis and spec settings applied this tick.
                                    switch (machine.effect_cam)
                                    {
                                        case (int)Option.EffectCameraMotion.EfBackU:
                                            cameraInst.EffectCameraBackUp(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfBackD:
                                            cameraInst.EffectCameraBackDown(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfZoomL:
                                            cameraInst.EffectCameraZoomL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfZoomR:
                                            cameraInst.EffectCameraZoomR(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfRollL:
                                            cameraInst.EffectCameraRollingL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfRollR:
                                            cameraInst.EffectCameraRollingR(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfHRollL:
                                            cameraInst.EffectCameraHalfRollingL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfHRollR:
                                            cameraInst.EffectCameraHalfRollingR(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfLongL:
                                            cameraInst.EffectCameraLongL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfLongR:
                                            cameraInst.EffectCameraLongR(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfLRollL:
                                            cameraInst.EffectCameraLongRollingL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfLRollR:
                                            cameraInst.EffectCameraLongRollingR(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfNeckL:
                                            cameraInst.EffectCameraNeckL(machine.vec, machine.mat, ct);
                                            break;
                                        case (int)Option.EffectCameraMotion.EfNeckR:
                                            cameraInst.EffectCameraNeckR(machine.vec, machine.mat, ct);
                                            break;
                                    }
                                }

                                // StraightChaseCamera
                                else if (machine.effect_type == Effect.State.Lev1 || machine.effect_type == Effect.State.Lev2)
                                {
                                    cameraInst.SetHandy(false);
                                    cameraInst.SetSmat(machine.mat, machine.type);
                                    cameraInst.LoopEffectParam(machine.rv, machine.settime);
                                    cameraInst.SetCameraDolly(machine.vec, machine.mat);
                                }
                                else
                                {
                                    cameraInst.SetHandy(false);
                                    cameraInst.SetSmat(machine.mat, machine.type);
                                    cameraInst.LoopDollyParam(machine.rv, machine.settime);
                                    cameraInst.SetCameraDolly(machine.vec, machine.mat);
                                }
                            }
                            break;
                        case (int)Option.MachineRunmode.Falling:
                            {
                                // The first 180 ticks of a fall, counted by runmode_time, use a
                                // camera driven by that time; after that a second falling camera
                                // holds on the machine.
                                if (machine.runmode_time <= 180)
                                {
                                    cameraInst.SetFov(0.5f);
                                    cameraInst.SetHandy(true);
                                    cameraInst.FallingCamera01(machine.vec, machine.runmode_time);
                                }
                                else
                                {
                                    cameraInst.SetFov(0.6f);
                                    cameraInst.SetHandy(true);
                                    cameraInst.FallingCamera02(machine.vec);
                                }
                            }
                            break;
                        case (int)Option.MachineRunmode.Inside:
                            {
                                cameraInst.SetFov(0.6f);
                                cameraInst.SetHandy(false);
                                cameraInst.EventCamera(machine.vec, Mat3.Unit(), machine.runmode_time);
                            }
                            break;
                        case (int)Option.MachineRunmode.Exit:
                            {
                                cameraInst.SetFov(0.6f);
                                cameraInst.SetHandy(false);
                                // トンネルならトンネルカメラ
                                if (course.type[machine.rv.i] == Course.RoadType.R_TUNN)
                                {
                                    Rv r1 = Rv.Set(machine.rv.i, machine.rv.s, 0, 5);
                                    Vec3 vec2 = course.GetPointB(r1);
                                    Mat3 mat2 = course.GetMatrixB(r1);
                                    cameraInst.CourseCamera(machine.vec, vec2, mat2, machine.runmode_time);
                                }
                                // イベントカメラ
                                else
                                    cameraInst.EventCamera(machine.vec, machine.mat, machine.runmode_time);
                            }
                            break;
                    }
                    // Stores the machine's h value after the camera choice for the camera's next
                    // tick.
                    cameraInst.SetPrevH(machine.rv.h);

                    // Place is counted from 0: each rival with a strictly greater distance (laps
                    // times points per lap plus GetFs) adds one. E.g. player at 120 and rivals at
                    // 130 and 90 give pos 1, shown as 2nd; a tie does not count as ahead.
                    machine.pos = 0;
                    float dis = machine.rapos * course.pnum + machine.rv.GetFs();
                    for (int i = 0; i < rival_num; ++i)
                    {
                        float dis2 = rival[i].rapos * course.pnum + rival[i].rv.GetFs();
                        if (dis < dis2)
                            ++machine.pos;
                    }

                    if (machine.rapchange)
                    {
                        // The race ends when a lap change brings rap to course.rap. All machines
                        // switch to ForwardBackup and the result is scored; any earlier lap change
                        // only plays the lap sound.
                        if (machine.rap == course.rap)
                        {
                            MainMenu = (int)GameMainMenu.MENU_EXIT;
                            MainTime = 0;

                            machine.ChangeRunmode((int)Option.MachineRunmode.ForwardBackup);
                            for (int i = 0; i < rival_num; ++i)
                                rival[i].ChangeRunmode((int)Option.MachineRunmode.ForwardBackup);

                            switch (State.Mode)
                            {
                                case (int)Option.GameMode.Journey:
                                    // The rate comes from the place, 10 - pos for the top ten,
                                    // e.g. pos 0 (1st) gives 10 and pos 9 gives 1. score is then
                                    // replaced by the run time, which the result screen shows.
                                    score = machine.pos;
                                    if (score < 10) // if the rank is in the 1st ~ 10th
                                        rate = 10 - score;
                                    else // else
                                        rate = 0;
                                    score = machine.runtime;
                                    break;
                                case (int)Option.GameMode.TimeAttack:
                                    score = machine.runtime;
                                    // The basis_tim entries are read as ascending limits: beating
                                    // entry 0 gives 3, entry 1 gives 2, entry 2 gives 1, and a
                                    // time equal to a limit falls to the lower tier.
                                    if (score < course.basis_tim[0])
                                        rate = 3; // Gold
                                    else if (score < course.basis_tim[1])
                                        rate = 2; // Silver
                                    else if (score < course.basis_tim[2])
                                        rate = 1; // Bronze
                                    else
                                        rate = 0; // not ranked
                                    break;
                                case (int)Option.GameMode.Survival:
                                    // The remaining power is truncated to an int, e.g. 79.9
                                    // becomes 79 and scores tier 2 rather than 3.
                                    score = (int)machine.power;
                                    if (score < 50) // less than 50 : not ranked
                                        rate = 0;
                                    else if (score < 65) // 50~64 : bronze
                                        rate = 1;
                                    else if (score < 80) // 65 ~ 79 : silver
                                        rate = 2;
                                    else // more than 80 : gold
                                        rate = 3;
                                    break;
                            }

                            soundPlayer.Play(resource.iGoal, false);
                        }
                        else
                        {
                            soundPlayer.Play(resource.iLap, false);
                        }
                    }
                }
                break;

            case (int)GameMainMenu.MENU_END:
                {
                    machine.Process();

                    Rule.directRival(0);
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Process();

                    Machine.HitTest_MachineRival_Unhit(machine, rival, rival_num);
                    Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);

                    machine.Plus();
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Plus();

                    // RaceStage: Camera effects
                    switch (machine.runmode)
                    {
                        case (int)Option.MachineRunmode.Falling:
                            {
                                if (machine.runmode_time <= 180)
                                {
                                    cameraInst.SetFov(0.5f);
                                    cameraInst.SetHandy(true);
                                    cameraInst.FallingCamera01(machine.vec, machine.runmode_time);
                                }
                                else
                                {
                                    cameraInst.SetFov(0.6f);
                                    cameraInst.SetHandy(true);
                                    cameraInst.FallingCamera02(machine.vec);
                                }
                            }
                            break;
                        case (int)Option.MachineRunmode.Inside:
                            {
                                cameraInst.SetFov(0.6f);
                                cameraInst.SetHandy(false);
                                cameraInst.EventCamera(machine.vec, Mat3.Unit(), machine.runmode_time);
                            }
                            break;
                        // In this phase every non-falling, non-inside run mode uses the tunnel
                        // course camera or the event camera.
                        case (int)Option.MachineRunmode.Forward:
                        case (int)Option.MachineRunmode.ForwardBackup:
                        case (int)Option.MachineRunmode.Exit:
                            {
                                cameraInst.SetFov(0.6f);
                                cameraInst.SetHandy(false);
                                // トンネルならトンネルカメラ
                                if (course.type[machine.rv.i] == Course.RoadType.R_TUNN)
                                {
                                    Rv r1 = Rv.Set(machine.rv.i, machine.rv.s, 0, 5);
                                    Vec3 vec2 = course.GetPointB(r1);
                                    Mat3 mat2 = course.GetMatrixB(r1);

                                    cameraInst.CourseCamera(machine.vec, vec2, mat2, machine.runmode_time);
                                }
                                // イベントカメラ
                                else
                                    cameraInst.EventCamera(machine.vec, machine.mat, machine.runmode_time);
                            }
                            break;
                    }
                }
                break;

            case (int)GameMainMenu.MENU_EXIT:
                {
                    machine.Process();

                    Rule.directRival(0);
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Process();

                    Machine.HitTest_MachineRival_Unhit(machine, rival, rival_num);
                    Machine.HitTest_RivalRival_Unhit(machine, rival, rival_num);

                    machine.Plus();
                    for (int i = 0; i < rival_num; ++i)
                        rival[i].Plus();

                    // RaceStage: Camera effects
                    cameraInst.SetFov(0.5f);
                    cameraInst.SetHandy(true);
                    // The finish uses the goal camera, timed by runmode_time and based on the
                    // machine's matrix.
                    cameraInst.SetSmatP(machine.mat);
                    cameraInst.GoalCamera(machine.vec, machine.mat, machine.runmode_time);
                }
                break;
        }

        // The start board mode is 1 for negative laps, 2 on lap 1 and 3 on lap 2; lap 0 and every
        // lap above 2 give 0.
        int guide_mode = 0;
        if (machine.rap < 0)
            guide_mode = 1;
        else if (machine.rap == 1)
            guide_mode = 2;
        else if (machine.rap == 2)
            guide_mode = 3;
        course.setStartBoard(guide_mode);

        // The engine pitch follows accel, e.g. accel 0.5 gives 1 + 0.4 = 1.4.
        float pitch = 1 + 0.8f * machine.accel;
        soundPlayer.SetPitch(resource.iEngine, pitch);

        if (course.type[machine.rv.i] == Course.RoadType.R_RAIL && machine.x_on == 1)
        {
            // The rail pitch rises 0.001 per unit of |h| from 1 and is capped at 1.8, which is
            // reached once |h| is 800 or more.
            pitch = 1 + 0.001f * Mathf.Abs(machine.rv.h);
            if (pitch < 0.2f)
                pitch = 0.2f;
            if (pitch > 1.8f)
                pitch = 1.8f;
            soundPlayer.SetPitch(resource.iRail, pitch);
        }

        // Engine and bass loop only while running forward or falling and are stopped in every
        // other run mode.
        if (machine.runmode == (int)Option.MachineRunmode.Forward ||
            machine.runmode == (int)Option.MachineRunmode.ForwardBackup ||
            machine.runmode == (int)Option.MachineRunmode.Falling)
        {
            soundPlayer.Play(resource.iEngine, true);
            soundPlayer.Play(resource.iBass, true);
        }
        else
        {
            soundPlayer.Stop(resource.iEngine);
            soundPlayer.Stop(resource.iBass);
        }

        // The warning loops only when power is below 10 and the machine is running forward.
        if (machine.power < 10 && machine.runmode == (int)Option.MachineRunmode.Forward)
            soundPlayer.Play(resource.iWarning, true);
        else
            soundPlayer.Stop(resource.iWarning);

        if (course.type[machine.rv.i] == Course.RoadType.R_RAIL &&
            machine.x_on == 1)
            soundPlayer.Play(resource.iRail, true);
        else
            soundPlayer.Stop(resource.iRail);

        // Runs after all camera setters of this tick, so it uses the parameters chosen above.
        cameraInst.Process();

        ++MainTime;
    }

    /// <summary>
    /// Draws the HUD and menus for the current phase and turns button presses into pause or exit
    /// requests. Pause and exit set flags and Time.timeScale, and Proc reads the pause flag on its
    /// next tick. Once exiting, nothing but the loading text is drawn.
    /// </summary>
    private void OnGUI()
    {
        if (exit_flag)
        {
            Ui.Txt(1f, .92f, .08f, "LOADING", Ui.TxtPos.Right);

            // exit_time is checked before it is incremented, so the scene loads on the call where
            // it has reached 101. Unity may call OnGUI several times per frame, so this counts
            // calls, not frames.
            if (exit_time > 100)
            {
                // After a finished race on a custom import, the course data is reloaded from the
                // "create" source, extended with shapes and a sign, stripped of effects, and saved
                // under create/output with an .xml name, e.g. "track.txt" becomes "track.xml".
                if (machine.rap >= course.rap && State.ImportMode == (int)Option.CourseImportMode.CUSTOM)
                {
                    CourseData data = CourseLoader.load("create", State.ImportName);
                    //区画作成
                    CourseChecker.addShape(data);
                    // create/output/create_file_name.xmlにデータを保存
                    // エフェクトを除外して出力
                    data.effects = null;
                    CourseLoader.addSign(data);
                    CourseLoader.save(data, "create/output", State.ImportName.Replace(".txt", ".xml").Replace(".TXT", ".xml"));
                }

                // The time scale is restored before loading because exiting from the pause menu
                // leaves it at 0.
                Time.timeScale = 1;
                SceneManager.LoadScene(exit_next);
            }

            ++exit_time;
            return;
        }

        // While paused only this menu is drawn. RETRY and MENU begin the exit with the time scale
        // still at 0, and BACK clears the pause and restores the time scale to 1.
        if (pauseMenu)
        {
            Ui.Txt(.5f, .3f, .12f, "PAUSE", Ui.TxtPos.Center);
            if (Ui.Btn(.3f, .5f, .4f, .1f, "RETRY"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                exit_flag = true;
                exit_next = "Game";
            }
            if (Ui.Btn(.3f, .6f, .4f, .1f, "MENU"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                exit_flag = true;
                exit_next = "Menu";
            }
            if (Ui.Btn(.8f, .9f, .2f, .1f, "BACK"))
            {
                soundPlayer.PlayRewind(resource.iCancel, false);
                pauseMenu = false;
                Time.timeScale = 1;
            }
            return;
        }

        if (MainMenu == (int)GameMainMenu.MENU_COUNTDOWN)
        {
            Ui.Txt(.5f, .24f, .13f, course.title, Ui.TxtPos.Center);

            string a = string.Empty;
            string b = string.Empty;

            switch (State.Mode)
            {
                case (int)Option.GameMode.Journey:
                    a = "GET 1ST PLACE";
                    // Both record lines index the Param tables with lastrate. Only the goal text a
                    // is drawn below.
                    b = "RECORD : " + Param.str_pos[lastrate];
                    break;
                case (int)Option.GameMode.TimeAttack:
                    a = "FINISH IN " + Str.TimeMin(course.basis_tim[0]);
                    b = "RECORD : " + Param.str_rnk[lastrate];
                    break;
                case (int)Option.GameMode.Survival:
                    a = "KEEP SHIELD 80%";
                    b = "RECORD : " + Param.str_rnk[lastrate];
                    break;
            }
            Ui.Txt(.5f, .64f, .09f, a, Ui.TxtPos.Center);
            if (Ui.Btn(.8f, .9f, .2f, .1f, "PAUSE"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                pauseMenu = true;
                Time.timeScale = 0;
            }
        }
        else if (MainMenu == (int)GameMainMenu.MENU_START)
        {
            Ui.Txt(.5f, .35f, .15f, "START", Ui.TxtPos.Center);
            if (Ui.Btn(.8f, .9f, .2f, .1f, "PAUSE"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                pauseMenu = true;
                Time.timeScale = 0;
            }
        }
        else if (MainMenu == (int)GameMainMenu.MENU_RACE)
        {
            Ui.Txt(0, 0, .06f, "TIME " + Str.TimeMin(machine.runtime), Ui.TxtPos.Left);
            if (State.Mode == (int)Option.GameMode.Journey)
                Ui.Txt(0, .06f, .06f, "PLACE " + (machine.pos + 1) + "/" + (rival_num + 1), Ui.TxtPos.Left);
            Ui.Txt(1, 0, .06f, "SHIELD " + (int)machine.power + "%", Ui.TxtPos.Right);
            // rap counts from 0, so the first lap reads "LAP 1/" followed by the lap count.
            Ui.Txt(1, .06f, .06f, "LAP " + (machine.rap + 1) + "/" + course.rap, Ui.TxtPos.Right);
            if (Ui.Btn(.8f, .9f, .2f, .1f, "PAUSE"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                pauseMenu = true;
                Time.timeScale = 0;
            }
        }
        else if (MainMenu == (int)GameMainMenu.MENU_END)
        {
            Ui.Txt(.5f, .27f, .15f, "RETIRED", Ui.TxtPos.Center);
            if (Ui.Btn(.2f, .75f, .3f, .1f, "RETRY"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                exit_flag = true;
                exit_next = "Game";
            }
            if (Ui.Btn(.5f, .75f, .3f, .1f, "MENU"))
            {
                soundPlayer.PlayRewind(resource.iDecide, false);
                exit_flag = true;
                exit_next = "Menu";
            }
        }
        else if (MainMenu == (int)GameMainMenu.MENU_EXIT)
        {
            // For the first 500 ticks of the exit phase only FINISH and the pause button show;
            // after that the result for the mode and the retry and menu buttons appear.
            if (MainTime < 500)
            {
                Ui.Txt(.5f, .35f, .15f, "FINISH", Ui.TxtPos.Center);
                if (Ui.Btn(.8f, .9f, .2f, .1f, "PAUSE"))
                {
                    soundPlayer.PlayRewind(resource.iDecide, false);
                    pauseMenu = true;
                    Time.timeScale = 0;
                }
            }
            else
            {
                switch (State.Mode)
                {
                    case (int)Option.GameMode.Journey:
                        // A Journey rate of 0 means the player finished 11th or lower; otherwise
                        // Param.str_pos is indexed by the rate itself, not by the place.
                        if (rate == 0)
                            Ui.Txt(.5f, .23f, .15f, "OUT OF RANGE", Ui.TxtPos.Center);
                        else
                        {
                            Ui.Txt(.5f, .23f, .15f, Param.str_pos[rate] + " PLACE", Ui.TxtPos.Center);
                            if (update)
                                Ui.Txt(.7f, .38f, .05f, "UPDATE", Ui.TxtPos.Center);
                        }
                        Ui.Txt(.5f, .59f, .09f, "TIME " + Str.TimeMin(score), Ui.TxtPos.Center);
                        break;
                    case (int)Option.GameMode.TimeAttack:
                        if (rate == 0)
                            Ui.Txt(.5f, .23f, .15f, "NO PRIZE", Ui.TxtPos.Center);
                        else
                        {
                            Ui.Txt(.5f, .23f, .15f, Param.str_rnk[rate] + " PRIZE", Ui.TxtPos.Center);
                            if (update)
                                Ui.Txt(.7f, .38f, .05f, "UPDATE", Ui.TxtPos.Center);
                        }
                        Ui.Txt(.5f, .50f, .07f, "RESULT " + Str.TimeMin(score), Ui.TxtPos.Center);
                        Ui.Txt(.5f, .60f, .07f, "G " + Str.TimeMin(course.basis_tim[0]) + " S " + Str.TimeMin(course.basis_tim[1]) + " B " + Str.TimeMin(course.basis_tim[2]), Ui.TxtPos.Center);
                        break;
                    case (int)Option.GameMode.Survival:
                        if (rate == 0)
                            Ui.Txt(.5f, .23f, .15f, "NO PRIZE", Ui.TxtPos.Center);
                        else
                        {
                            Ui.Txt(.5f, .23f, .15f, Param.str_rnk[rate] + " PRIZE", Ui.TxtPos.Center);
                            if (update)
                                Ui.Txt(.7f, .38f, .05f, "UPDATE", Ui.TxtPos.Center);
                        }
                        Ui.Txt(.5f, .50f, .07f, "RESULT " + score + "%", Ui.TxtPos.Center);
                        // These limits are the same 80, 65 and 50 used to score Survival in Proc.
                        Ui.Txt(.5f, .60f, .07f, "G 80% S 65% B 50%", Ui.TxtPos.Center);
                        break;
                }
                if (Ui.Btn(.2f, .75f, .3f, .1f, "RETRY"))
                {
                    soundPlayer.PlayRewind(resource.iDecide, false);
                    exit_flag = true;
                    exit_next = "Game";
                }
                if (Ui.Btn(.5f, .75f, .3f, .1f, "MENU"))
                {
                    soundPlayer.PlayRewind(resource.iDecide, false);
                    exit_flag = true;
                    exit_next = "Menu";
                }
            }
        }
    }
}
