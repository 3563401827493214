/*
 * Drives one challenge card: it shows a description, a prize and progress read from the
 * PlayerPrefs counter named by CounterName, and becomes a prize-ready card once that counter
 * reaches MaxValue. ChallengesUI fills the public fields right after instantiating the card,
 * before Start reads them. Claiming the prize adds medals, consumes the counter and asks the
 * parent ChallengesUI to show the popup and replace this challenge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Challenge : MonoBehaviour
{
    public int MaxValue = 100;

    [HideInInspector] public int MinValue;

    [HideInInspector] public int value;

    public int Index;

    public string Description;

    public string CounterName;

    public int Prize;

    public Sprite PrizeTypeIcon;
    public Sprite ReadyBackground;

    public Slider slider;
    public Text DescriptionDisplay;
    public Text ProgressTextDisplay;
    public Image PrizeTypeImage;
    public Text PrizeAmountLbl;
    public Image ChallengeCompletedPopup;

    public Button btn;

    public static DateTime StartTime;

    private bool IsAvailable;

    private bool PrizeCollected;


    // Start is called before the first frame update
    void Start()
    {
        if (PrizeCollected)
        {
            Destroy(this.gameObject);
        }

        PrizeTypeImage.sprite = PrizeTypeIcon;
        PrizeAmountLbl.text = Prize + "";
        DescriptionDisplay.text = Description;
        value = GetProgressValue();
        if (!IsChallengeCompleted())
        {
            slider.gameObject.SetActive(true);
            ProgressTextDisplay.text = value + " / " + MaxValue;

            slider.minValue = 0;
            slider.maxValue = MaxValue;
            slider.value = value;
        }
        else
        {
            // IsAvailable is set only here, so OnClick pays out only for cards that were complete
            // when they were set up.
            IsAvailable = true;
            GetComponent<Image>().sprite = ReadyBackground;
            transform.Find("GetPrizeButton").gameObject.SetActive(true);
        }
    }

    private int GetProgressValue()
    {
        return PlayerPrefs.GetInt(CounterName, 0);
    }

    public bool IsChallengeCompleted()
    {
        if (GetProgressValue() >= MaxValue)
        {
            return true;
        }

        return false;
    }

    public void OnClick()
    {
        if (IsAvailable && !PrizeCollected)
        {
            GameManager.Medals += Prize;
            PrizeCollected = true;
            FirebaseEvents.UnlockAchievement("" + CounterName + MaxValue);
            // Only MaxValue is subtracted, so extra progress carries over: a counter of 12 on a
            // 10-level challenge leaves 2.
            ReduceFromCounter(CounterName, MaxValue);
            ChallengesUI UI = transform.parent.gameObject.GetComponent<ChallengesUI>();
            UI.ShowCompletedPopup(Prize);
            // ReplaceChallenge destroys and rebuilds every card, this one included.
            UI.ReplaceChallenge(Index);
        }
    }

    public void ReduceFromCounter(string CounterName, int _amount)
    {
        // Clamped at zero, so a counter below the amount ends at 0.
        int value = PlayerPrefs.GetInt(CounterName, 0) - _amount;
        if (value < 0)
        {
            value = 0;
        }

        PlayerPrefs.SetInt(CounterName, value);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
