using UnityEngine;

public class MissionsList : MonoBehaviour
{
    /// <summary>
    /// Each row is a label, a target count and a second number, all strings, so readers must parse
    /// them. The outer dimension has a single entry, so its index is always 0.
    /// </summary>
    public static string[,,] MissionsListArr = new string[,,]
    {
        {
            {"Play 5 levels", "5", "3" },
            {"Play 15 levels", "15", "5" },
            {"Play 25 levels", "25", "10" },
            {"Play 40 levels", "40", "15" },
            {"Play 60 levels", "60", "20" },
            {"Play 80 levels", "80", "30" }, //this is the last GENERAL mission due to little amount of levels
            {"Play 5 levels with soccerball", "5", "10"},
            {"Play 10 levels with baseball", "10", "30"},
            {"Play 20 levels with basketball", "20", "50"},
            {"Play 20 levels with bowling", "20", "50"},
            {"Play 30 levels with tennis ball", "30", "70"},
            {"Collect 100 Trophies", "100", "10" },
            {"Collect 200 Trophies", "200", "25" },
            {"Collect 300 Trophies", "300", "50" }
        }
    };

    public GameObject SingleMissionTemplate;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
