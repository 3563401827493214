/*
 * Turns two Escape (Android back) presses within three seconds into the quit panel, which pauses
 * play through GameManager. Yes quits the app; No resumes play and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuitGame : MonoBehaviour
{
    public GameObject QuitPanel;
    bool clickedBefore; // true if back button was clicked one time
    const float waitForDoubleClick = 3.0f; // timer will wait for second click for 3 seconds until clickedBefore turn to false

    void Start() {
        Debug.Log("QuitGame.cs - start()");
    }

    // Update is called once per frame
    void Update()
    {
        // clickedBefore blocks a second timer while one is running; further presses are read by
        // the coroutine.
        if (Input.GetKeyDown(KeyCode.Escape) && !clickedBefore) {
            Debug.Log("QuitGame.cs - Back Button pressed for the first time");

            clickedBefore = true;
            StartCoroutine(quitingTimer());
        }
    }

    public void ShowExitPanel() {
        Debug.Log("QuitGame.cs - ShowExitPanel()");
        QuitPanel.SetActive(true);
        GameManager.instance.StopGamePlay();
    }

    public void OnYesClick() {
        Debug.Log("QuitGame.cs - OnYesClick()");
        Application.Quit();
    }

    public void OnNoClick() {
        Debug.Log("QuitGame.cs - OnNoClick()");
        GameManager.instance.ResumeGamePlay();
        QuitPanel.SetActive(false);
    }

    IEnumerator quitingTimer()
    {
        Debug.Log("QuitGame.cs - quitingTimer()");
        // The coroutine runs up to this yield in the same frame it was started, so without it
        // GetKeyDown would still report the first press and count it as the second.
        yield return null;

        var _timer = 0.0f;
        while (_timer < waitForDoubleClick)
        {
            _timer += Time.deltaTime;

            // The window does not end on a second press, so each further press within it calls
            // ShowExitPanel again.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("QuitGame.cs - Back Button pressed for the second time. going to show panel.....");
                ShowExitPanel();
            }

            yield return null;
        }
        Debug.Log("QuitGame.cs - Timer finished...Back Button was NOT pressed for the second time within: '" + waitForDoubleClick + "' seconds");
        clickedBefore = false;
    }
}
