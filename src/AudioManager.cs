/*
 * Keeps one persistent audio object across scene loads and gives other scripts calls to play
 * button, particle and one-shot clips on dedicated sources. Background music and all other sound
 * effects are muted separately, with two flags that start true in Start. Other scripts find this
 * object through the "Player" tag and call into it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioSource bgmSrc;
    public AudioSource btnClickSrc;
    public AudioSource settingClickSrc;
    public AudioSource revealSrc;
    public AudioSource particleSrc1;
    public AudioSource particleSrc2;
    public AudioSource specialSrc1;
    public AudioSource specialSrc2;
    public AudioClip[] clips;
    public AudioClip[] btnClickClips;
    private bool isBGMPlaying;
    private bool isSoundPlaying;

    /// <summary>
    /// Marks the object to survive scene loads, then checks for duplicates. If more than one
    /// "Player"-tagged object exists, this instance destroys itself, whichever one it is. A copy
    /// already carried over from an earlier scene has finished its own Awake, so the copy that
    /// arrives with the new scene is the one removed.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GameObject[] audioMngrs = GameObject.FindGameObjectsWithTag("Player");
        if (audioMngrs.Length > 1)
        {
            for (int i = 0; i < audioMngrs.Length; i++)
            {
                if (i != 0)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    void Start () {
        isBGMPlaying = isSoundPlaying = true;
    }

    public void PlayBtnClick()
    {
        btnClickSrc.Play();
    }

    /// <summary>
    /// n indexes btnClickClips. PlayOneShot lets clicks overlap without replacing the source's
    /// assigned clip.
    /// </summary>
    public void PlayBtnClickSnd(int n)
    {
        btnClickSrc.PlayOneShot(btnClickClips[n]);   
    }

    public void PlayAtOnce(int n)
    {
        specialSrc1.PlayOneShot(clips[n]);
    }

    /// <summary>
    /// Assigning the clip and calling Play restarts the source, so a new call cuts off the previous
    /// particle sound.
    /// </summary>
    public void PlayParticle1Snd(int n)
    {
        particleSrc1.clip = clips[n];
        particleSrc1.Play();
    }

    public void PlayParticle2Snd(int n)
    {
        particleSrc2.clip = clips[n];
        particleSrc2.Play();
    }

    public void StopSounds()
    {
        btnClickSrc.Stop();
        particleSrc1.Stop();
        particleSrc2.Stop();        
        specialSrc1.Stop();
        specialSrc2.Stop();
    }

    /// <summary>
    /// A nonzero n toggles the music flag, while 0 only re-applies and reports the current state.
    /// For example, with the flag true, BGMControl(1) mutes bgmSrc and returns false.
    /// </summary>
    public bool BGMControl(int n)
    {
        if (n != 0) { isBGMPlaying = !isBGMPlaying; }
        if (isBGMPlaying) { bgmSrc.mute = false; }
        else { bgmSrc.mute = true; }
        return isBGMPlaying;
    }

    /// <summary>
    /// Mutes or unmutes every source except bgmSrc, with the same toggle-on-nonzero rule as
    /// BGMControl.
    /// </summary>
    public bool SoundControl(int n)
    {
        if (n != 0) { isSoundPlaying = !isSoundPlaying; }
        if (isSoundPlaying) { btnClickSrc.mute = false; settingClickSrc.mute = false; revealSrc.mute = false; particleSrc1.mute = false; particleSrc2.mute = false; specialSrc1.mute = false; specialSrc2.mute = false; }
        else { btnClickSrc.mute = true; settingClickSrc.mute = true; revealSrc.mute = true; particleSrc1.mute = true; particleSrc2.mute = true; specialSrc1.mute = true; specialSrc2.mute = true; }
        return isSoundPlaying;
    }
}
