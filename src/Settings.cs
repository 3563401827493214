/*
 * Drives the settings panel. Start picks the sprites of the Sound and Vibration child images from
 * GameManager's static flags. Each change method flips its flag and swaps the matching sprite.
 * RateGame plays the button sound and opens the Play Store page for androidPackageID.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public GameObject Sound;
    public GameObject Vibration;
    public GameObject PrivacyPolicy;
    public GameObject Rate;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public Sprite VibrationOn;
    public Sprite VibrationOff;
    public static string androidPackageID = "com.elvilin.colorbump";

    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Sound)
        {
            // transform.Find with a plain name searches only direct children, so the images must
            // be children named Sound and Vibration.
            transform.Find("Sound").gameObject.GetComponent<Image>().sprite = SoundOn;
        }
        else
        {
            transform.Find("Sound").gameObject.GetComponent<Image>().sprite = SoundOff;
        }

        if (GameManager.Vibration)
        {
            transform.Find("Vibration").gameObject.GetComponent<Image>().sprite = VibrationOn;
        }
        else
        {
            transform.Find("Vibration").gameObject.GetComponent<Image>().sprite = VibrationOff;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RateGame()
    {
        SoundManager.instance.PlaybtnSfx();
        OpenStore();
        }

    /// <summary>
    /// Static, so other code can open the store without a Settings instance.
    /// </summary>
    public static void OpenStore()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + androidPackageID);
    }

    public void changeSoundStatus()
    {
        GameManager.Sound = !GameManager.Sound;
        transform.Find("Sound").gameObject.GetComponent<Image>().sprite = GameManager.Sound ? SoundOn : SoundOff;
        // The flag is already flipped at this point, so turning sound on starts background music
        // through SoundManager and turning it off stops efxSource.
        if (GameManager.Sound)
        {
            SoundManager.instance.PlayBgm();
        }
        else
        {
            SoundManager.instance.efxSource.Stop();
        }
    }

    public void changeVibrationStatus()
    {
        GameManager.Vibration = !GameManager.Vibration;
        transform.Find("Vibration").gameObject.GetComponent<Image>().sprite = GameManager.Vibration ? VibrationOn : VibrationOff;
    }
}
