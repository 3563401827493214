/*
 * Keeps a fixed number of challenge slots in PlayerPrefs, each stored as a ball name, a level
 * count and a prize under keys prefixed with Challenge and the slot index. Start fills only the
 * slots that have no ball name yet, so existing challenges survive restarts. A challenge counts as
 * complete when the LevelUp counter for its ball is positive and at least the stored level count.
 * GenerateRandomChallengeValues rewrites one slot with a random bought ball, level count and
 * prize.
 */
using System;
using UnityEngine;

public class ChallengesController : MonoBehaviour
{
    public static ChallengesController instance;
    public int ChallengesAmount = 4;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        PlayerPrefs.SetInt("ChallengesAmount", ChallengesAmount);
        for (int i = 0; i < ChallengesAmount; i++)
        {
            if (!IsDynamicChallengeGenerated(i))
            {
                GenerateRandomChallengeValues(i);
            }
        }
    }

    public bool IsChallengeCompleted(int index)
    {
        string BallName = PlayerPrefs.GetString("Challenge" + index + "BallName");
        int Levels = PlayerPrefs.GetInt("Challenge" + index + "Levels");
        int Prize = PlayerPrefs.GetInt("Challenge" + index + "Prize");
        string CounterName = "LevelUp" + BallName + "Counter";
        // The > 0 check keeps a slot whose Levels key is missing, and so reads as 0, from counting
        // as complete.
        return PlayerPrefs.GetInt(CounterName, 0) >= Levels && PlayerPrefs.GetInt(CounterName, 0) > 0;
    }

    public int GetChallengeCompletedAmount()
    {
        int amount = 0;
        for (int i = 0; i < ChallengesAmount; i++)
        {
            if (IsChallengeCompleted(i))
            {
                amount++;
            }
        }

        return amount;
    }


    public static float PrizeBallWeight = 2.4f;
    public static float PrizeLevelsWeight = 20;

    // Update is called once per frame
    void Update()
    {
    }


    private bool IsDynamicChallengeGenerated(int index)
    {
        // A missing key returns the default, which marks the slot as not yet generated.
        if (PlayerPrefs.GetString("Challenge" + index + "BallName", "empty") == "empty")
        {
            return false;
        }

        return true;
    }


    public void GenerateRandomChallengeValues(int index)
    {
        int[] indexes = GameManager.instance.GetArrayOfBoughtProductsIndexes("Balls");
        // At least one bought ball is needed, because the random position indexes into the
        // bought-products array.
        int productIndex = UnityEngine.Random.Range(0, indexes.Length);
        productIndex = indexes[productIndex];

        string ballName = GameManager.instance.Balls[productIndex].name;
        int n = UnityEngine.Random.Range(5, 31);
        // The integer Random.Range excludes its upper bound, so n runs from 5 to 30. Rounding down
        // to a multiple of 5 gives 5 to 30 in steps of 5; for example, n = 23 gives 20.
        int levelsAmount = n - (n % 5);
        int Prize = CalculatePrize(productIndex, levelsAmount);

        SetChallengeToPlayerPrefs(index, ballName, levelsAmount, Prize);
    }

    private static void SetChallengeToPlayerPrefs(int index, string BallName, int LevelsAmount, int prize)
    {
        PlayerPrefs.SetString("Challenge" + index + "BallName", BallName);
        PlayerPrefs.SetInt("Challenge" + index + "Levels", LevelsAmount);
        PlayerPrefs.SetInt("Challenge" + index + "Prize", prize);
    }

    private static int CalculatePrize(int BallIndex, int LevelsAmount)
    {
        // The prize is 10 × floor((BallIndex + 5)^2.4) plus 20 per level, divided by a random
        // integer from 30 to 49 and truncated. For ball 0 and 10 levels, floor(47.6) = 47, so 470
        // + 200 = 670, which gives 22 with divisor 30 or 13 with divisor 49.
        float reward = ((10 * (Mathf.Floor(Mathf.Pow(BallIndex + 5, PrizeBallWeight)))) +
                        PrizeLevelsWeight * LevelsAmount) / UnityEngine.Random.Range(30, 50);
        return (int) reward;
    }
}
