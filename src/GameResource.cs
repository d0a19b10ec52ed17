/*
 * Registers every sound clip with the SoundPlayer at start and keeps the returned handles in the i
 * fields, which the race code passes back to play, stop or retune sounds. The music clip is chosen
 * by loading it from Resources by index.
 */
using UnityEngine;

public class GameResource : MonoBehaviour
{
    public SoundPlayer player;

    public AudioClip AudioMusic;
    public AudioClip AudioStart;
    public AudioClip AudioGoal;
    public AudioClip AudioSet;
    public AudioClip AudioCrash;
    public AudioClip AudioEffect1;
    public AudioClip AudioEffect2;
    public AudioClip AudioEffect3;

    public AudioClip AudioEngine;
    public AudioClip AudioBass;
    public AudioClip AudioRail;

    public AudioClip AudioLap;
    public AudioClip AudioWarning;

    public AudioClip AudioExplosion;
    public AudioClip AudioDecide;
    public AudioClip AudioCancel;

    public int iMusic;
    public int iStart;
    public int iGoal;
    public int iSet;
    public int iCrash;
    public int iEffect1;
    public int iEffect2;
    public int iEffect3;

    public int iEngine;
    public int iBass;
    public int iRail;

    public int iLap;
    public int iWarning;
    public int iExplosion;

    public int iDecide;
    public int iCancel;

    /// <summary>
    /// Initialize runs before any registration. Each clip is registered as it is held at this
    /// point, so the music registered as iMusic is whatever AudioMusic contains when Start runs.
    /// </summary>
    private void Start()
    {
        player.Initialize();

        iMusic = player.RegistSound(AudioMusic);
        iStart = player.RegistSound(AudioStart);
        iGoal = player.RegistSound(AudioGoal);
        iSet = player.RegistSound(AudioSet);
        iCrash = player.RegistSound(AudioCrash);
        iEffect1 = player.RegistSound(AudioEffect1);
        iEffect2 = player.RegistSound(AudioEffect2);
        iEffect3 = player.RegistSound(AudioEffect3);

        iEngine = player.RegistSound(AudioEngine);
        iBass = player.RegistSound(AudioBass);
        iRail = player.RegistSound(AudioRail);

        iLap = player.RegistSound(AudioLap);
        iWarning = player.RegistSound(AudioWarning);
        iExplosion = player.RegistSound(AudioExplosion);

        iDecide = player.RegistSound(AudioDecide);
        iCancel = player.RegistSound(AudioCancel);

        // Only the engine and bass loops get a volume setting here, both 0.28.
        player.SetVolume(iEngine, 0.28f);
        player.SetVolume(iBass, 0.28f);
    }

    private void LoadMusic()
    {
        int[,] list = new int[,]
        {
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 },
            { 0, 1, 2, 3, 4 }
        };

        // The table has 7 rows of 5, so StageNum must be 0 to 6 and CourseNum 0 to 4. Each row is
        // 0 to 4, so the result equals CourseNum.
        int music_num = list[State.StageNum, State.CourseNum];

        string address = "music0" + (music_num + 1);

        AudioMusic = Resources.Load(address, typeof(AudioClip)) as AudioClip;
    }

    public void LoadMusic(int num)
    {
        // Indices are shifted by one into the name, e.g. 0 loads "music01". An index of 9 or more
        // gives names such as "music010".
        string address = "music0" + (num + 1);
        AudioMusic = Resources.Load(address, typeof(AudioClip)) as AudioClip;
    }
}
