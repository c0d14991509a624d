/*
 * Plays music and sound effects through two child AudioSources named BGM and SE, loading each clip
 * from Resources by its path. The on/off settings are stored with BoolPrefs under those same two
 * names. Awake turns both on when the HasPlayed flag is still missing, and each play method
 * rereads them through getSoundStatus before deciding whether to play. Awake has to run before any
 * play call, since it sets the static instance and both sources that every play method uses.
 */
using UnityEngine;

public class QSoundManager : MonoBehaviour {
    private const string BMG_PATH = "BGM";

    private const string SE_PATH = "SE";

    public const string INTRO_BGM_PATH = "Sounds/balloonhead__halloweenintro"; //intro game
    public const string MAIN1_BGM_PATH = "Sounds/1-mighty-forest";
    public const string MAIN2_BGM_PATH = "Sounds/2-river";
    public const string MAIN3_BGM_PATH = "Sounds/3-castle";
    public const string MAIN4_BGM_PATH = "Sounds/4-ruin";
    public const string LINE_CATCHED = "Sounds/Line";
    public const string DROP_FAIL = "Sounds/Collider";
    public const string BUTTON_SE_PATH = "Sounds/button_click"; //Button Click
    public const string LEVELUP_SE_PATH = "Sounds/level_up"; //LevelUp
    public const string GAMEOVER_SE_PATH = "Sounds/GameOver";
    public const string FINISH_SE_PATH = "Sounds/finish";

    public static QSoundManager instance { get; private set; }

    private AudioSource _bmgAudioSource;
    private AudioSource _seAudioSource;

    private bool bgm, se;

    private void Awake() {
        instance = this;
        // Requires direct children named BGM and SE, each carrying an AudioSource.
        _bmgAudioSource = transform.FindChild(BMG_PATH).gameObject.GetComponent<AudioSource>();
        _seAudioSource = transform.FindChild(SE_PATH).gameObject.GetComponent<AudioSource>();
        // A missing key reads as false, so on a first run both channels are switched on and the
        // flag is stored, which keeps later runs from overwriting the player's settings.
        if (!BoolPrefs.GetBool("HasPlayed")) {
            BoolPrefs.SetBool(BMG_PATH, true);
            BoolPrefs.SetBool(SE_PATH, true);
            // mark that it 's already played games
            BoolPrefs.SetBool("HasPlayed", true);
        }
    }

    // Use this for initialization
    private void Start() {
        // The intro goes through the effects source as a one-shot, so it overlaps the looping main
        // track started next.
        playSE(INTRO_BGM_PATH);

        playBMG(MAIN1_BGM_PATH);
    }
    /// <summary>
    /// Reads with no default, so a deleted key turns its channel off.
    /// </summary>
    public void getSoundStatus() {
        bgm = BoolPrefs.GetBool(BMG_PATH);
        se = BoolPrefs.GetBool(SE_PATH);
    }
    public void playBMG(string path) {
        instance.getSoundStatus();
        if (!bgm) {
            return;
        }

        AudioClip clip = getSoundEffect(path);
        // Asking again for the track that is playing returns early, so the current track is not
        // restarted.
        if (_bmgAudioSource.clip == clip && _bmgAudioSource.isPlaying) {
            return;
        }

        _bmgAudioSource.clip = clip;
        _bmgAudioSource.loop = true;
        _bmgAudioSource.Play();
    }

    /// <summary>
    /// Unlike playBMG, this restarts even a clip that is already playing, and plays it once without
    /// looping.
    /// </summary>
    public void playBMGOnce(string path) {
        instance.getSoundStatus();
        if (!bgm) {
            return;
        }

        AudioClip clip = getSoundEffect(path);
        
        _bmgAudioSource.clip = clip;
        _bmgAudioSource.loop = false;
        _bmgAudioSource.Play();        
    }

    public void stopBMG() {
        _bmgAudioSource.Stop();
    }

    public void pauseBMG() {
        _bmgAudioSource.Pause();
    }

    public void unpauseBMG() {
        // Uses the flag from the last getSoundStatus call instead of reading the setting again.
        if (!bgm) { return; }
        _bmgAudioSource.Play();
    }

    /// <summary>
    /// Returns null when nothing exists at the path or the asset is not an AudioClip, because the
    /// as cast then gives null.
    /// </summary>
    public static AudioClip getSoundEffect(string path) {
        AudioClip clip = Resources.Load(path) as AudioClip;
        if (clip) {
            return clip;
        }

        return null;
    }

    public void playSE(string path) {
        instance.getSoundStatus();
        if (!se) {
            return;
        }
        AudioClip clip = getSoundEffect(path);
        _seAudioSource.loop = false;
        // PlayOneShot mixes over whatever the source is playing, so effects overlap instead of
        // cutting each other off; clearing loop first stops a loop set by playLoopSE from
        // repeating.
        _seAudioSource.PlayOneShot(clip);
    }

    public void playLoopSE(string path)
    {
        instance.getSoundStatus();
        if (!se)
        {
            return;
        }
        AudioClip clip = getSoundEffect(path);

        // A new loop is started only while the source reports it is not playing, so a loop already
        // running is neither restarted nor replaced; stopSE ends it.
        if (!_seAudioSource.isPlaying)
        {
            _seAudioSource.loop = true;
            _seAudioSource.clip = clip;
            _seAudioSource.Play();
        }
    }

    public void playSEImediate(string path) {
		instance.getSoundStatus();
		if (!se) {
			return;
		}
		AudioClip clip = getSoundEffect(path);
		_seAudioSource.loop = false;
        _seAudioSource.PlayOneShot(clip);
    }

    public void stopSE(){
        // Clearing loop before Stop leaves the source ready for one-shot effects again.
        _seAudioSource.loop = false;
        _seAudioSource.Stop();
    }
}
