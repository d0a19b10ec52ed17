/*
 * Shows a timed splash screen. Start fixes frame rate and quality, stores the screen size and
 * registers the logo sound. A tick counter then drives the sound, the title text and the switch to
 * the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LogoController : Process {

    public Font font;
    public SoundPlayer mSoundPlayer;  // 効果音プレイヤー
    public AudioClip soundLogo;       // ロゴ音

    private int MainClock;
    private int sLogo;

    void Start() {
        Application.targetFrameRate = 30;
        QualitySettings.vSyncCount = 0;
        QualitySettings.antiAliasing = 0;
        Resolution dd = Screen.currentResolution;
        State.ScreenWidth = dd.width;
        State.ScreenHeight = Screen.currentResolution.height;
        Ui.setFont(font);
        mSoundPlayer.Initialize();
        sLogo = mSoundPlayer.RegistSound(soundLogo);
        MainClock = 0;
    }

    protected override void Proc() {
        // From tick 80 the sound plays and OnGUI draws the title. Menu loads only at tick 380, and
        // only if checkGenuine passes.
        if (MainClock == 80) {
            mSoundPlayer.Play(sLogo,false);
        } else if(MainClock==380){
            if (checkGenuine()) SceneManager.LoadScene("Menu");
        }
        MainClock++;
    }

    void OnGUI() {
        if (MainClock < 80) return;
        const float h = 0.16f;
        Ui.Txt(0.5f,0.42f, h, "RAINGRAPH", Ui.TxtPos.Center);
    }

    private bool checkGenuine() {
        // Passes when the check is unavailable or the build is genuine.
        if(!Application.genuineCheckAvailable||Application.genuine) {
            return true;
        }
        return false;
    }
}
