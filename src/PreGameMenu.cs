/*
 * Sets up the pre-game menu. Start shows the shop and challenges icons according to GameManager's
 * flags. It shows the completed-challenges badge only when challenges are on and at least one is
 * done. The count comes from ChallengesController, and this class has its own version of the same
 * check over PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreGameMenu : MonoBehaviour
{
    public GameObject ShopIcon;
    public GameObject ChallengesIcon;
    public GameObject CompletedChallengesLbl;
    public GameObject CompletedChallengesText;
    int CompletedChallengesAmount;

    // Start is called before the first frame update
    void Start()
    {
        ShopIcon.SetActive(GameManager.useShop);
        ChallengesIcon.SetActive(GameManager.useChallenges);

        CompletedChallengesAmount = FindObjectOfType<ChallengesController>().GetChallengeCompletedAmount();
        if (GameManager.useChallenges && CompletedChallengesAmount > 0)
        {
            CompletedChallengesText.GetComponent<Text>().text = "" + CompletedChallengesAmount;
            CompletedChallengesLbl.SetActive(true);
        }
        else
        {
            CompletedChallengesLbl.SetActive(false);
        }
    }

    public bool IsChallengeCompleted(int index)
    {
        // Keys are built from the index: index 2 reads Challenge2BallName and Challenge2Levels,
        // then compares the counter LevelUp plus the ball name plus Counter.
        var BallName = PlayerPrefs.GetString("Challenge" + index + "BallName");
        // Without a stored Levels value the requirement is 0, so any counter meets it.
        int LevelsAmount = PlayerPrefs.GetInt("Challenge" + index + "Levels");
        int Prize = PlayerPrefs.GetInt("Challenge" + index + "Prize");

        // Reaching the required levels completes it, as in ChallengesController.
        if (PlayerPrefs.GetInt("LevelUp" + BallName + "Counter", 0) >= LevelsAmount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int GetChallengeCompletedAmount() {
        int CompletedChallengesAmount = 0;
        // The bound re-reads ChallengesAmount on every pass; with none stored the result is 0.
        for (int ChallengeIndex = 0;
        ChallengeIndex < PlayerPrefs.GetInt("ChallengesAmount", 0);
        ChallengeIndex++)
        {
            if (IsChallengeCompleted(ChallengeIndex)) {
                CompletedChallengesAmount++;
            }
        }

        return CompletedChallengesAmount;
    }

    public void OpenShopUI() {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
