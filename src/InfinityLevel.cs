using UnityEngine;

public class InfinityLevel : MonoBehaviour
{
    public int currentID = 0;
    public GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {
       currentID = PlayerPrefs.GetInt("LastLevel", 1);
       // Level length grows by one per level reached, e.g. level 5 gives length 6.
       FindObjectOfType<LevelGenerator>().levelLength = 1 + currentID;
       FindObjectOfType<LevelGenerator>().GenerateLevel();
        // GameManager is enabled only after the level is built, so its Awake finds Finish.
        gameManager.SetActive(true);

    }
}
