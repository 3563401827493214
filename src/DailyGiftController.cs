/*
 * Runs a weekly daily-reward cycle. On Start, if the feature is on (the "use_daily_gift" Remote
 * Config flag, or always when remote config is not used), it begins a new week on the first run or
 * once a full week of gift intervals has passed. It then shows the gift panel if a reward can be
 * claimed. All state lives in PlayerPrefs: the claim count, the week start, the last and next gift
 * times, and the week's reward amounts as a comma-separated string. Availability is counted in
 * whole gift intervals from the week start, not from the last claim.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Assets.SimpleAndroidNotifications;
using Firebase.RemoteConfig;
using UnityEngine.Events;

public class DailyGiftController : MonoBehaviour
{
    public AudioClip giftSfx;

    public GameObject DailyGiftPanel;
    public static DailyGiftController instance { get; set; }

    [SerializeField] int PanelHeight = 450; //this is the panel heigh in the Canvas space
    /// <summary>
    /// This is the y position of the first day button; each later button is placed
    /// SingleDaysBtnHeight lower.
    /// </summary>
    [SerializeField] public float DaysStartYPoint = 1.8f;
    [SerializeField] public float SingleDaysBtnHeight = .7f;

    /// <summary>
    /// Length of one gift "day" in minutes, 1440 by default. One week is minutesBetweenGifts *
    /// weekLength minutes, which is 10080 by default.
    /// </summary>
    public int minutesBetweenGifts = 24 * 60;
    public int weekLength = 7;
    /// <summary>
    /// The first day's reward is drawn from this range and rounded down to a multiple of StepSize
    /// by RandomWithStep.
    /// </summary>
    public int firstGiftMinCoins = 1000;
    public int firstGiftMaxCoins = 2000;

    /// <summary>
    /// Each later day adds StepSize times a random whole number from 1 to MultiplyStepByMax - 1,
    /// because the integer Random.Range excludes its upper bound. With 500 and 3, every increment
    /// is exactly 500.
    /// </summary>
    [SerializeField] public int StepSize = 500;
    [SerializeField] public int MultiplyStepByMax = 3;
    public Image SingleDayPrefab;
    public float ShowPanelDelay = .5f;

    [SerializeField] public int[] GiftsArr;

    private GameObject DailyGiftScrollView;
    //UI positions
    [SerializeField] public Vector3 coinsCounterPosition = new Vector3(0, 0, 0); //if different counter is used for each panel. if not -will move the counter of the actual panel

    #region Data getters
    /// <summary>
    /// Stored under "TakenGifts". It is the number of rewards claimed since the current week
    /// started.
    /// </summary>
    private static int TakenGiftsThisWeek
    {
        get
        {
            return PlayerPrefs.GetInt("TakenGifts", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TakenGifts", value);
        }
    }
    /// <summary>
    /// The three DateTime properties store DateTime.ToFileTime values as strings. A missing key
    /// reads as the current time, and FromFileTime returns local time.
    /// </summary>
    public static DateTime LastGiftTime
    {
        get
        {
            return DateTime.FromFileTime(Convert.ToInt64(PlayerPrefs.GetString("LastGiftTime", DateTime.Now.ToFileTime().ToString())));
        }
        set
        {
            PlayerPrefs.SetString("LastGiftTime", value.ToFileTime().ToString());
        }
    }
    public static DateTime NextGiftTime
    {
        get
        {
            return DateTime.FromFileTime(Convert.ToInt64(PlayerPrefs.GetString("NextGiftTime", DateTime.Now.ToFileTime().ToString())));
        }
        set
        {
            PlayerPrefs.SetString("NextGiftTime", value.ToFileTime().ToString());
        }
    }
    /// <summary>
    /// The getter returns 1 only when the stored value is exactly 1. The setter ignores its value
    /// and always stores 1, so this property cannot reset the flag.
    /// </summary>
    public static int ModuleInitialized
    {
        get
        {
            int result = 0;
            int storedValue = PlayerPrefs.GetInt("ModuleInitialized", 0);
            if (storedValue == 1)
                result = 1;
            return result;
        }
        set
        {
            PlayerPrefs.SetInt("ModuleInitialized", 1);
        }
    }
    /// <summary>
    /// This is the anchor for all interval counting. IsNewWeek checks the key directly because this
    /// getter would report "now" when the key is missing.
    /// </summary>
    public static DateTime StartWeekTime
    {
        get
        {
            return DateTime.FromFileTime(Convert.ToInt64(PlayerPrefs.GetString("StartWeekTime", DateTime.Now.ToFileTime().ToString())));
        }
        set
        {
            PlayerPrefs.SetString("StartWeekTime", value.ToFileTime().ToString());
        }
    }
    #endregion

    void Start()
    {
        bool DailyGiftOn;
        // When remote config is used, the remote boolean switches the whole feature off. Otherwise
        // the feature is always on.
        if (RemoteConfig.UseRemoteConfig)
        {
            DailyGiftOn = FirebaseRemoteConfig.GetValue("use_daily_gift").BooleanValue;
        }
        else
        {
            DailyGiftOn = true;
        }

        if (DailyGiftOn)
        {
            // Runs once per install and whenever a week is over: sets the week start, zeroes claims
            // and stores a fresh gift array.
            if (ModuleInitialized == 0 || IsNewWeek())
            {
                SetNewWeek();
                ModuleInitialized = 1;
            }

            if (isGiftAvailable())
            {
                ShowDailyGiftPanel();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AddCoins(int amount)
    {
        GameManager.Coins += amount;
        Debug.Log("DailyGiftController.cs - " + amount + "coins added");
    }
    /// <summary>
    /// Claims only when a gift is available, but always hides the panel, so the same button also
    /// just closes it. OnDayClick behaves identically.
    /// </summary>
    public void OnGetClick()
    {
        if (isGiftAvailable())
            GetGift();

        HidePanel();
    }
    public void OnDayClick()
    {
        if (isGiftAvailable())
            GetGift();

        HidePanel();
    }
    public void HidePanel()
    {
        Debug.Log("DailyGiftController.cs - HidePanel() ");
        DailyGiftPanel.SetActive(false);
        GameManager.instance.SetUIPanels(true, true, false, false);
    }

    /// <summary>
    /// Hides the other UI through GameManager when an instance exists, builds the day buttons, then
    /// shows the panel.
    /// </summary>
    void ShowDailyGiftPanel()//this function is called only if gift is available
    {
        if (GameManager.instance)
            GameManager.instance.SetUIPanels(false, true, false, false);

        SetDailyGiftPanel();
        DailyGiftPanel.SetActive(true);
    }
    /// <summary>
    /// Instantiates weekLength day buttons under the scroll view's Content and stacks them
    /// downward. For example, with DaysStartYPoint 1.8 and SingleDaysBtnHeight 0.7 the buttons sit
    /// at y 1.8, 1.1, 0.4 and so on. The stored gift array must hold at least weekLength entries.
    /// </summary>
    void SetDailyGiftPanel()
    {
        bool takenGift = false;
        bool isFirstNotClicked = true;
        int[] GiftsArrTemp = getGiftsArr();

        // GetGift later uses this cached Content object to mark the claimed day, so the panel must
        // be built before any claim.
        DailyGiftScrollView = DailyGiftPanel.transform.Find("DailyGiftScrollView").Find("Viewport").Find("Content").gameObject;
        Vector3 singleBtnPosition = new Vector3(DailyGiftPanel.transform.localPosition.x, DaysStartYPoint, 0);
        for (int i = 0; i < weekLength; i++)
        {
            //Create single day btn
            var currentBtn = Instantiate(SingleDayPrefab, singleBtnPosition, Quaternion.identity, DailyGiftScrollView.transform).transform;

            //Set day text 
            currentBtn.Find("DayIndex").gameObject.GetComponent<Text>().text = "DAY " + (i + 1);
            currentBtn.Find("AvailableGift").Find("GiftAmount").gameObject.GetComponent<Text>().text = "" + GiftsArrTemp[i];

            //Set gift available\taken\not available state
            takenGift = TakenGiftsThisWeek >= (i + 1);
            currentBtn.Find("takenGift").gameObject.SetActive(takenGift);
            currentBtn.Find("AvailableGift").gameObject.SetActive(!takenGift);

            // Only the first unclaimed day has its UnavailableGift overlay hidden, which marks it
            // as the one to claim. Later days keep the overlay as the prefab sets it.
            if (!takenGift && isFirstNotClicked) //Set UnavailableGift
            {
                currentBtn.Find("UnavailableGift").gameObject.SetActive(false);
                isFirstNotClicked = false;
            }
            singleBtnPosition.y -= SingleDaysBtnHeight;
        }
    }

    /// <summary>
    /// The times are saved before the amount is read. The counter advances after the read, and the
    /// counter's new value is used to find the button to update.
    /// </summary>
    void GetGift()
    {
        LastGiftTime = DateTime.Now;
        // This is the start of the next gift interval, not 24 hours after this claim.
        NextGiftTime = GetNextGiftTime();
        // Example: after two claims the index is 2, so day 3's amount is paid.
        int amount = getGiftsArr()[TakenGiftsThisWeek];
        AddCoins(amount);


        Debug.Log("DailyGiftController.cs - GetGift. coins added:" + amount);

        // TakenGiftsThisWeek is incremented after reading the amount, so it is both the count of
        // claimed days and the index of the next day's reward; Start begins a new week once the
        // old one is over.
        TakenGiftsThisWeek++;

        Debug.Log("DailyGiftController.cs - GetGift. TakenGiftsThisWeek:" + TakenGiftsThisWeek);

        //set notifications
        SetNotification((int)(NextGiftTime - DateTime.Now).TotalMinutes);

        // Child TakenGiftsThisWeek - 1 is the day just claimed. This relies on the Content
        // children being exactly the buttons, in creation order.
        DailyGiftScrollView.transform.GetChild(TakenGiftsThisWeek - 1).transform.Find("AvailableGift").gameObject.SetActive(false);
        // Passes the same next-gift moment to GameManager, recomputed relative to now.
        GameManager.NextGiftTime = DateTime.Now.AddMinutes((NextGiftTime - DateTime.Now).TotalMinutes);//update daily gift text in main
    }
    /// <summary>
    /// Builds a non-decreasing reward list. Example with the defaults: Random.Range(1000, 2000)
    /// returns 1000 to 1999, and rounding to 500 gives 1000 or 1500. Starting from 1500, each day
    /// then adds 500: 1500, 2000, 2500, and so on.
    /// </summary>
    int[] BuildGiftsArr()
    {
        int[] GiftsArrTemp = new int[weekLength];
        GiftsArrTemp[0] = RandomWithStep(firstGiftMinCoins, firstGiftMaxCoins, StepSize);
        for (int i = 1; i < weekLength; i++)
        {
            GiftsArrTemp[i] = GiftsArrTemp[i - 1] + StepSize * UnityEngine.Random.Range(1, MultiplyStepByMax);
        }
        return GiftsArrTemp;
    }

    /// <summary>
    /// A week ends only when strictly more than minutesBetweenGifts * weekLength minutes (10080 by
    /// default) have passed since StartWeekTime.
    /// </summary>
    bool IsNewWeek()
    {
        if (!PlayerPrefs.HasKey("StartWeekTime"))
        {
            Debug.Log("DailyGiftController.cs - StartWeekTime doesn't exist mean it's a new week");
            return true;
        }

        int minutesFromFirstTime = (int)(DateTime.Now - StartWeekTime).TotalMinutes;
        int oneWeekTime = minutesBetweenGifts * weekLength;

        bool result = minutesFromFirstTime > oneWeekTime;

        Debug.Log("DailyGiftController.cs - check if it is new week: " + result);
        return result;
    }
    void SetNewWeek()
    {
        Debug.Log("DailyGiftController.cs - new week started on daily gifts system");
        StartWeekTime = DateTime.Now;
        TakenGiftsThisWeek = 0;
        setGiftsArr(BuildGiftsArr());
    }
    /// <summary>
    /// The first gift of a week is always available. Otherwise a gift becomes available once now
    /// falls in a later interval than the last claim. Example: the week starts at 08:00 and the
    /// last claim is at 23:00, in interval 0. At 09:00 the next day the index is 1, so a gift is
    /// available only ten hours later.
    /// </summary>
    bool isGiftAvailable() 
    {
        if (TakenGiftsThisWeek == 0)
            return true;

        int daysOnLastGift = getDaysSinceWeekStart(LastGiftTime);
        int daysNow = getDaysSinceWeekStart(DateTime.Now);
        int daysOnNextGift = (daysNow - daysOnLastGift);

        bool result = daysOnNextGift > 0;

        Debug.Log("DailyGiftController.cs - check if gift is available. last gift added " + daysOnNextGift + " days ago so the answer is: " + result);
        return result;
    }
    int getDaysSinceWeekStart(DateTime date)
    {
        // The minutes are cast to int before dividing, so integer division does the flooring.
        // Example: 2000 minutes / 1440 gives interval 1.
        return Mathf.FloorToInt((int)(date - StartWeekTime).TotalMinutes / minutesBetweenGifts);
    }
    DateTime GetNextGiftTime()
    {
        // The value is in minutes despite its name. Example: now in interval 2 gives StartWeekTime
        // plus 3 * 1440 minutes.
        int daysPassed = (getDaysSinceWeekStart(DateTime.Now) + 1) * minutesBetweenGifts;
        return StartWeekTime.AddMinutes(daysPassed);
    }
    
    #region notifications
    /// <summary>
    /// Each call uses a random Id, so every claim schedules its own Android notification rather
    /// than replacing an earlier one.
    /// </summary>
    void SetNotification(int minutesDelay)
    {
        NotificationManager.SendCustom(new NotificationParams()
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromMinutes(minutesDelay),
            Title = "Your GIFT is ready to open!",
            Message = "",
            Ticker = "Ticker",
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Star,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        });
    }
    #endregion

    //Gifts Arr
    int[] getGiftsArr()
    {
        // When no array is stored, this returns a freshly built random array without saving it, so
        // repeated calls can return different amounts.
        if (PlayerPrefs.HasKey("GiftsArr"))
        {
            string[] tempStrArr = PlayerPrefs.GetString("GiftsArr").Split(',');
            int[] tempArr = new int[tempStrArr.Length];
            for (int i = 0; i < tempStrArr.Length; i++)
            {
                tempArr[i] = Int32.Parse(tempStrArr[i]);
            }

            return tempArr;
        }
        else
            return BuildGiftsArr();
    }
    /// <summary>
    /// Joins the values with commas and no trailing comma. For example, {1000, 1500, 2000} becomes
    /// "1000,1500,2000", which is the format getGiftsArr splits.
    /// </summary>
    void setGiftsArr(int[] value)
    {
        string temp = "";
        for (int i = 0; i < value.Length; i++)
        {
            if (i < value.Length - 1)
                temp += value[i] + ",";
            else if (i == value.Length - 1)
                temp += value[i];
        }
        PlayerPrefs.SetString("GiftsArr", temp);
        Debug.Log("DailyGiftController.cs -insert gifts array to DataController: " + temp);
    }
    /// <summary>
    /// The random value is divided by the step as an integer first, so the result is a multiple of
    /// _stepSize at or below the random value.
    /// </summary>
    int RandomWithStep(int _min, int _max, int _stepSize)
    {
        int result = (int)Mathf.Floor(UnityEngine.Random.Range(_min, _max) / _stepSize) * _stepSize;
        return result;
    }
}
