/*
 * Loads the scene named by the saved LastLevel number on wake, using scene "11" for level 11
 * onward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

	// Use this for initialization
	void Awake()
    {
        int lastLevel = PlayerPrefs.GetInt("LastLevel", 1);
        if (lastLevel < 11){
            SceneManager.LoadScene(lastLevel.ToString());
        }
        else{
            SceneManager.LoadScene("11");
        }
	}
}
