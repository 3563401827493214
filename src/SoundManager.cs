using UnityEngine;

/// <summary>
/// Plays the game's music and effects on efxSource, each only while GameManager.Sound is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource efxSource;
    public AudioClip bgm;
    public AudioClip pop1, pop2, playerLose, playerWin, newProduct, btnSfx, collectMedalSfx;

    void Awake()
    {
        // Only the first SoundManager survives scene reloads, as Init does.
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        PlayBgm();
    }

    public void PlayBgm()
    {
        if (GameManager.Sound)
        {
            efxSource.clip = bgm;
            efxSource.loop = true;
            efxSource.Play();
        }
    }

    public void PlayPop1() { PlaySingle(pop1); }
    public void PlayPop2() { PlaySingle(pop2); }
    public void PlayPlayerLose() { PlaySingle(playerLose); }
    public void PlayPlayerWin() { PlaySingle(playerWin); }
    public void PlayNewProduct() { PlaySingle(newProduct); }
    public void PlaybtnSfx() { PlaySingle(btnSfx); }
    public void PlayCollectMedalSfx() { PlaySingle(collectMedalSfx); }

    void PlaySingle(AudioClip clip)
    {
        if (GameManager.Sound)
        {
            efxSource.PlayOneShot(clip);
        }
    }
}
