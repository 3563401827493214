/*
 * Builds the challenges list under this object: a header bar followed by one Challenge card per
 * slot, filled from the PlayerPrefs values that ChallengesController stores. Replacing a challenge
 * regenerates that slot, then tears down and rebuilds the whole list. It also shows and hides the
 * prize popup that Challenge.OnClick uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallengesUI : MonoBehaviour
{
    public GameObject FirstChildBar;

    public GameObject ChallengePrefab;

    public int ChallengesAmount;

    public ChallengesController CC;

    public Image ChallengeCompletedPopup;
    public Text PrizeAmountText;

    // Start is called before the first frame update
    void Start()
    {
        ChallengesAmount = CC.ChallengesAmount;
        SetupUI();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetupUI()
    {
        Instantiate(FirstChildBar, transform);
        for (int i = 0; i < ChallengesAmount; i++)
        {
            InsertChallengeGameObject(i);
        }
    }


    public void CleanUI()
    {
        foreach (Transform child in transform)
        {
            // Destroy takes effect at the end of the frame, so the rebuilt children are added
            // while the old ones still exist for that frame.
            Destroy(child.gameObject);
        }
    }

    public void InsertChallengeGameObject(int index)
    {
        GameObject ChallengeGameObject = Instantiate(ChallengePrefab, transform);
        Challenge challenge = ChallengeGameObject.GetComponent<Challenge>();

        string BallName = PlayerPrefs.GetString("Challenge" + index + "BallName");
        int Levels = PlayerPrefs.GetInt("Challenge" + index + "Levels");
        int Prize = PlayerPrefs.GetInt("Challenge" + index + "Prize");
        // These fields are set before the card's Start runs, and Start reads them to draw the
        // card.
        challenge.Index = index;
        challenge.MaxValue = Levels;
        challenge.Description = "Play " + Levels + " levels with " + BallName;
        challenge.Prize = Prize;
        // This must match the counter key that ChallengesController checks for completion.
        challenge.CounterName = "LevelUp" + BallName + "Counter";
    }

    public void ReplaceChallenge(int index)
    {
        CC.GenerateRandomChallengeValues(index);
        CleanUI();
        SetupUI();
    }

    public void ShowCompletedPopup(int prize)
    {
        PrizeAmountText.text = "" + prize;
        ChallengeCompletedPopup.gameObject.SetActive(true);
    }

    public void HideCompletedPopup()
    {
        ChallengeCompletedPopup.gameObject.SetActive(false);
    }
}
