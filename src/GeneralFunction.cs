/*
 * Shows the saved coin count on a label when the object wakes, and quits the app when Escape is
 * released twice within three seconds.
 */
using Firebase.Analytics;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Firebase;

public class GeneralFunction : MonoBehaviour {
   
    public static GeneralFunction instance;

    public Text coinsLbl;

    // A full window back, so the first release only starts the window.
    float EscTime = -3;

    void Awake()
    {
        instance = this;
        if (instance!=null)
        {
            instance.coinsLbl.text = GameManager.Coins+"";
        }       
    }
    void Start () {
      

    }

    void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A release less than three seconds after the stored one quits. A later release only
            // restarts the window, so releases at 10 and 14 seconds do not quit.
            if ((Time.time - EscTime) < 3)
            {
                Application.Quit();
            }
            else
            {
                EscTime = Time.time;
            }
        }
    }
}
