/*
la fonction start est une fonction prédéfini appele automatiquement
*/
/*
la fonction serializable il va link entre les fonction toute les variable a utilisé 
atribut de la classe qui passe de passhere a un atribut visiblle et modifiable dans linspector
*/
using Firebase.Analytics;
using Firebase.RemoteConfig;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static TopTopSDK;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Copy of RemoteConfig.UseRemoteConfig taken in Awake; when false, the shop and challenges are
    /// both switched on without reading Firebase.
    /// </summary>
    bool EnableRemoteConfig;

    public  int[] BallsPrices = { 0, 50, 100, 150, 250 };

    [HideInInspector]
    public int[] BallsScales = { 15, 15, 5, 5, 20 };

    private float[] BallsYValues = { 1.1f, 0.4f, 1.1f, 1.0f, 1.1f },
            BallsSCRadiusValues = { 1.1f, 0.4f, 1.1f, 1.0f, 1.1f };

    public int levelID;
    /// <summary>
    /// Read by each gameplayObject when it wakes: an object becomes a trophy when
    /// Random.Range(0,100) is at least 100 minus this value, so 10 accepts 90 to 99, a 10 in 100
    /// chance.
    /// </summary>
    public static int TrophyProbabilityPercent = 10;

    /// <summary>
    /// Assigned in Awake; the Coins and Medals setters and gameplayObject reach labels and trophy
    /// assets through it, so they must not run before this GameManager has woken.
    /// </summary>
    public static GameManager instance { get; set; }

    public UIElements UI;
    [HideInInspector]
    public bool IsProtectedTime;

    public Text coinsLbl, medalsLbl, levelLbl;

    public Button FastForwardBtn;
    public Button SlowForwardBtn;

    public Material MedalMaterial;

    private float levelLength;
    public static int SelectedFieldsIndex;
    /// <summary>
    /// Backed by the PlayerPrefs key "Coins", 0 when unset; every write also refreshes coinsLbl
    /// through instance, so setting it needs instance assigned.
    /// </summary>
    public static int Coins { 
        get 
        {
            return PlayerPrefs.GetInt("Coins", 0);
        }
        set 
        {
            PlayerPrefs.SetInt("Coins", value);
            instance.coinsLbl.text = "" + value;

        }
    }
    private Transform viewPoint;
    public GameObject SelectedBall, CurrentBall;
    public GameObject SelectedField;
    public GameObject WinPanelRvOffer;
    public GameObject Shield;
    private bool InGameScreen;

    public List<GameObject> Balls;
    public List<GameObject> Fields;

    public int SelectedBallsIndex;
    public static int CoinsThisLevel;
    private bool UsedAdContinue;
    private bool IsPlayerTryToLose;
    /// <summary>
    /// True once the stored NextGiftTime is now or past; with nothing stored, NextGiftTime defaults
    /// to the moment it is read, so the difference is zero or slightly negative and a gift counts
    /// as available.
    /// </summary>
    public static bool GiftAvailable
    {
        get
        {
            return RemainingTimeSpanForGift.TotalSeconds <= 0;
        }
    }
    public static TimeSpan RemainingTimeSpanForGift
    {
        get
        {
            return NextGiftTime - DateTime.Now;
        }
    }
    /// <summary>
    /// Kept as a FILETIME number in string form; long.Parse throws if the saved string is not a
    /// number.
    /// </summary>
    public static DateTime LastGiftTime
    {
        get
        {
            return DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString("LastGiftTime", DateTime.Now.ToFileTime().ToString())));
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
            return DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString("NextGiftTime", DateTime.Now.ToFileTime().ToString())));
        }
        set
        {
            PlayerPrefs.SetString("NextGiftTime", value.ToFileTime().ToString());
        }
    }
    public static int Medals
    {
        get
        {
            return PlayerPrefs.GetInt("Medals", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Medals", value);
            instance.medalsLbl.text = "" + value;
        }
    }
    public static bool Sound
    {
        get
        {
            return PlayerPrefs.GetInt("Sound", 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("Sound", value ? 1 : 0);
        }
    }

    public static bool Vibration
    {
        get
        {
            return PlayerPrefs.GetInt("Vibration", 1) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("Vibration", value ? 1 : 0);
        }
    }

    public List<Mesh> BallsMeshes;
    public List<Sprite> BallsIcons;
    public string[] AchievementsCounters = { "LevelUpCounter", "LevelUpSoccerballCounter", "LevelUpBaseballCounter", "LevelUpBasketballCounter", "LevelUpBowlingballCounter", "LevelUpTennisballCounter","TrophiesCollectedCounter" };
    public GameObject TrophyPrefab, TrophyDisappering;
    public UnityEngine.Camera MainCamera;
    public float DefaultCameraSpeed = 7f;
    public bool isInfinit = true;
    private bool clickedBefore = false;
    public bool ShopChangeSomething;
    /// <summary>
    /// Set before a rewarded ad is shown, to "DoubleCoins" or "SecondChance", so getReward knows
    /// which payout to apply.
    /// </summary>
    public static string RewardType;
    public static int RewardAmount;
    public static bool useShop, useChallenges;

    private void Awake()
    {
        TopTopSDK.initialize();

        instance = this;
        EnableRemoteConfig = RemoteConfig.UseRemoteConfig;
        if(EnableRemoteConfig)
        {
            UnityEngine.Debug.Log("GameManager.cs - remote config - remoteconfig - use_shop value is:" + FirebaseRemoteConfig.GetValue("use_shop").BooleanValue);
            UnityEngine.Debug.Log("GameManager.cs - remote config - remoteconfig - use_challenges value is:" + FirebaseRemoteConfig.GetValue("use_challenges").BooleanValue);


            useShop = FirebaseRemoteConfig.GetValue("use_shop").BooleanValue;
            // Challenges can be on only when the shop is on; use_challenges alone cannot enable
            // them.
            useChallenges = useShop && FirebaseRemoteConfig.GetValue("use_challenges").BooleanValue;
        }
        else
        {
            useShop = true;
            useChallenges = true;
        }

        // The active scene name must parse as an integer or Convert.ToInt32 throws; scene "3"
        // gives levelID 3.
        levelID = Convert.ToInt32(SceneManager.GetActiveScene().name);
        viewPoint = GameObject.Find("Viewpoint").transform;
        Transform finish = GameObject.Find("Finish").transform;
        // The shown level numbers come from LastLevel, not levelID, so they can differ from the
        // scene name, as LevelLoader sends every level from 11 up to scene "11".
        GameObject.Find("Start Text").GetComponent<TextMesh>().text = ("stage " + PlayerPrefs.GetInt("LastLevel", 1));
        levelLbl.text = ("Level " + PlayerPrefs.GetInt("LastLevel", 1));
        UI.currentLevel.text = PlayerPrefs.GetInt("LastLevel", 1).ToString();
        UI.nextLevel.text = (PlayerPrefs.GetInt("LastLevel", 1) + 1).ToString();
        // Saved indexes choose the prefabs; an index outside Balls or Fields throws
        // ArgumentOutOfRangeException.
        SelectedBall = Balls[PlayerPrefs.GetInt("SelectedBallsIndex", 0)];
        SelectedField = Fields[PlayerPrefs.GetInt("SelectedFieldsIndex",0)];
        // Resets the time scale and the static running flag, which otherwise keep their values
        // from the previous scene.
        Time.timeScale = 1;
        gameIsRunning = false;
        // The finish's z position serves as the level length that UpdateUI divides by.
        levelLength = finish.position.z;
        // Opening state: pregame and game panels shown, lose and win panels hidden.
        SetUIPanels(true, true, false, false);
        instance.coinsLbl.text = "" + Coins;
        instance.medalsLbl.text = "" + Medals;

        RewardType = "DoubleCoins";
        RewardAmount = 0;
        MainCamera = UnityEngine.Camera.main;
    }
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// InGameScreen records whether a run was under way when paused, so ResumeGamePlay restarts
    /// only a run this call actually stopped; pausing from the menu leaves play stopped.
    /// </summary>
    public void StopGamePlay()
    {
        Debug.Log("StopGamePlay() - gameIsRunning: " + gameIsRunning);
        Debug.Log("StopGamePlay() - InGameScreen: " + InGameScreen);
        if (gameIsRunning)
        {
            InGameScreen = true;
            gameIsRunning = false;
        }
        else
        {
            InGameScreen = false;
        }
    }
    public void ResumeGamePlay()
    {
        Debug.Log("ResumeGamePlay() - gameIsRunning: " + gameIsRunning);
        Debug.Log("ResumeGamePlay() - InGameScreen: " + InGameScreen);
        if ((gameIsRunning == false) && InGameScreen)
        {
            gameIsRunning = true;
        }
    }
    /// <summary>
    /// Builds the default ownership string, one flag per item separated by commas, with item 0
    /// owned: for a list of 5 items the loop adds three "0," and then "0", giving "1,0,0,0,0". The
    /// list is found by reflection on a public field named ShopName, such as "Balls", which must be
    /// a List&lt;GameObject&gt; or the cast throws.
    /// </summary>
    private string GetBoughtProductsPlayerPrefs(string ShopName){
        string InitialElement = "1,";
        int Max = ((List<GameObject>)GetType().GetField(ShopName).GetValue(this)).Count;//Max= this.ShopName.Count
        for (int i = 1; i < Max - 1; i++)
            InitialElement += "0,";
        InitialElement += "0";
        return PlayerPrefs.GetString("Bought" + ShopName, InitialElement);
    }
    public int[] GetArrayOfBoughtProductsIndexes(string ShopName){
        string boughtProductStr = GetBoughtProductsPlayerPrefs(ShopName);
        Debug.Log("boughtProductStr:" + boughtProductStr);
        // Splitting on '1' yields one more piece than there are '1' characters, so "1,0,1,0,0"
        // gives 3 pieces and 2 owned items.
        int BoughtProductAmount = boughtProductStr.Split(new char[1] { '1' }).Length-1;
        Debug.Log("BoughtProductAmount:" + BoughtProductAmount);
        int[] BoughtProductIndexes = new int[BoughtProductAmount];
        Debug.Log("BoughtProductIndexes:" + BoughtProductIndexes);
        int j = 0;
        // Item 0 is stored first without a check; the loop then starts at 1 and appends each owned
        // index, so "1,0,1,0,0" yields {0, 2}.
        BoughtProductIndexes[j] = 0;
        j += 1;
        for (int i = 1; i < ((List<GameObject>)GetType().GetField(ShopName).GetValue(this)).Count; i++)
        {
            if (IsProductBought(i, ShopName))
            {
                BoughtProductIndexes[j] = i;
                j += 1;
            }
        }
        return BoughtProductIndexes;
        
    }
    public int GetChallengeCompletedAmount()
    {
        return ChallengesController.instance.GetChallengeCompletedAmount();
    }
    /// <summary>
    /// Selects the item and marks it owned. Flag i sits at character i*2 because each flag is
    /// followed by a comma: index 3 replaces character 6, so "1,0,0,0,0" becomes "1,0,0,1,0".
    /// </summary>
    public void SetProductBought(int Index, string ShopName)
    {
        SetSelectedProduct(ShopName, Index);
        PlayerPrefs.SetString("Bought" + ShopName, GetBoughtProductsPlayerPrefs(ShopName).Remove(Index * 2, 1).Insert(Index * 2, "1"));
    }
    public void SetSelectedProduct(string ShopName, int Index){
        PlayerPrefs.SetInt("Selected" + ShopName + "Index", Index);
        // Reflection writes the matching field, such as SelectedBallsIndex for "Balls"; a ShopName
        // with no such public field makes GetField return null and SetValue throw.
        GetType().GetField("Selected" + ShopName + "Index").SetValue(this, Index);
        Debug.Log("GameManager.cs - Selected"+ ShopName +"Index value changed to " + Index);
        PlayerPrefs.SetInt("Selected" + ShopName + "Index", Index);
        // Makes CloseShop reload the scene so that Awake picks up the new selection.
        ShopChangeSomething = true;
    }
    public GameObject GetSelectedBall()
    {
        return Balls[GetSelectedProductIndex("Balls")];
    }
    /// <summary>
    /// Reads PlayerPrefs rather than the field, defaulting to 0.
    /// </summary>
    public int GetSelectedProductIndex(string ShopName)
    {
        return PlayerPrefs.GetInt("Selected" + ShopName + "Index",0);
    }
    public bool IsProductBought(int index, string ShopName)
    {
        // Reads the flag at character index*2 of the ownership string; an index past its end
        // throws IndexOutOfRangeException.
        if (GetBoughtProductsPlayerPrefs(ShopName)[index * 2] != '1')
            return false;
        return true;
    }
    public void ProductPurchase(ShopItem Product, string ShopName)
    {
        
        if (ShopName[Product.Index] == 'B')
        {

        }
        else if (ShopName[Product.Index] == 'F')
        {

        }
        
    }
    /// <summary>
    /// Every panel switch plays the pop sound, including the one made in Awake.
    /// </summary>
    public void SetUIPanels(bool pregame, bool game, bool tryToLose, bool win)
    {
        SoundManager.instance.PlayPop2();

        UI.preGamePanel.SetActive(pregame);
        UI.gamePanel.SetActive(game);
        UI.tryToLosePanel.SetActive(tryToLose);
        UI.winPanel.SetActive(win);
    }
    // Update is called once per frame
    void Update()
    {

        UpdateUI();


    }
    //start game function
    public void StartGame()
    {
        Debug.Log("start game function");
        // A call while running spawns no second ball; it only resets the panels and the lose flag.
        if (gameIsRunning == false)
        {
            FirebaseEvents.LevelStart(PlayerPrefs.GetInt("LastLevel", 1));
            MakeVibration();
            SoundManager.instance.PlayPop1();
            // CurrentBall stays null until this runs, so the speed, reset and shield methods that
            // use it need a started run.
            CurrentBall = Instantiate(SelectedBall);
            gameIsRunning = true;
            CoinsThisLevel = 0;
            // Each run starts at normal camera speed with only the fast-forward button offered.
            SetCameraSpeed(DefaultCameraSpeed);
            Time.timeScale = 1;
            FastForwardBtn.gameObject.SetActive(true);
        }
        SetUIPanels(false, true, false, false);
        IsPlayerTryToLose = false;
    }
    //Update UI
    private void UpdateUI()
    {
        // Progress fraction from the viewpoint's z, less 4, over the finish's z: viewpoint at 54
        // with the finish at 100 gives 0.5.
        UI.slider.value = (viewPoint.position.z - 4) / levelLength;
    }

    //Player Lose
    public void PlayerLose()
    {
        // Reloads the same scene number, clearing this run's continue, then requests an
        // interstitial when an AdmobManager exists.
        UsedAdContinue = false;
        Debug.Log("Going to load scene: " + levelID);
        LoadScene(levelID);
        StartInterstitial();
    }
    private void StartInterstitial(){
        if(AdmobManager.instance != null)
            {
                AdmobManager.instance.ShowInterstitialAdmob();
            }
    }
    //Player Close To Losing
    public void PlayerTryToLose()
    {
        // Runs once per run: only StartGame and SecondChance clear the flag, so repeated hits do
        // not log or show the panel again.
        if (IsPlayerTryToLose == false)
        {
            FirebaseEvents.LevelEnd(levelID, false);
            IsPlayerTryToLose = true;
            SoundManager.instance.PlayPlayerLose();

            // Routes a later getReward call to SecondChance.
            RewardType = "SecondChance";

            gameIsRunning = false;
            MakeVibration();

            
            
            // The rewarded continue is offered only when an ad is loaded and no continue was taken
            // this run; SecondChance sets UsedAdContinue and scene loads clear it.
            if (AdmobManager.instance.isRewardLoaded() && UsedAdContinue == false)
            {
                FirebaseAnalytics.LogEvent("game_over_before_rewarded", "Level", levelID);
                FirebaseAnalytics.LogEvent("SuggestedRv", "Level", levelID);
                UI.tryToLosePanel.transform.Find("StartRV").gameObject.SetActive(true);
                StartCoroutine(ShowTryToLosePanel());
            }
            else
            {
                UI.tryToLosePanel.transform.Find("StartRV").gameObject.SetActive(false);
                if(UsedAdContinue)
                {
                    FirebaseAnalytics.LogEvent("game_over_after_rewarded", "Level", levelID);
                }
            }
            SetUIPanels(false, false, true, false);
            StartCoroutine(ShowTryToLosePanel());
        }
    }

    public void EarnCoins(int amount)
    {
        Debug.Log("earned " + amount + " coins");
    }

    //Show TryToLose Panel
    IEnumerator ShowTryToLosePanel()
    {
        SetUIPanels(false, false, true, false);
        // Restart appears only after 2 seconds of scaled game time; SecondChance stops this
        // coroutine first if the player continues.
        yield return new WaitForSeconds(2);
        UI.tryToLosePanel.transform.Find("Restart").gameObject.SetActive(true);

    }
    //Make Vibration
    public void MakeVibration()
    {
        if (Vibration)
        {
            Handheld.Vibrate();
        }
    }
    /// <summary>
    /// Sets the speed field of the Camera script found on MainCamera's object; MainCamera itself
    /// holds the UnityEngine.Camera taken in Awake.
    /// </summary>
    public void SetCameraSpeed(float _speed){
        MainCamera.GetComponent<Camera>().speed = _speed;
    }
    public void MultipleBallSpeed(float multiplyBy){
        // Multiplies the current value, so calls compound: factor 2 twice gives four times the
        // speed.
        CurrentBall.GetComponent<Ball>().speed *= multiplyBy;
    }
    public void SetBallSpeed(float _speed){
        CurrentBall.GetComponent<Ball>().speed = _speed;
    }
    //Player Win
    public void PlayerWin()
    {
        //Game over
        SoundManager.instance.PlayPlayerWin();
        FirebaseEvents.LevelEnd(levelID, true);
        FirebaseEvents.LevelUp(levelID, CoinsThisLevel);
        // Counter names are built from object names; a ball named "Soccerball" increments
        // "LevelUpSoccerballCounter", one of the AchievementsCounters keys.
        AddOneToAchievementCounter("LevelUpCounter");
        AddOneToAchievementCounter("LevelUp" + SelectedBall.name + "Counter");
        AddOneToAchievementCounter("LevelUp" + SelectedField.name + "Counter");
        MakeVibration();
        StartInterstitial();
        // The win panel's offer text shows this run's coins, the amount a DoubleCoins reward would
        // add.
        WinPanelRvOffer.GetComponentInChildren<Text>().text = "" + CoinsThisLevel;
        gameIsRunning = false;
        SetUIPanels(false, false, false, true);
        // LastLevel advances here, before any scene load, so the next Awake and LevelLoader read
        // the new number.
        PlayerPrefs.SetInt("LastLevel", PlayerPrefs.GetInt("LastLevel", 1) + 1);
    }

    /// <summary>
    /// Waits in scaled seconds, then loads by number as text, clearing the continue flag.
    /// </summary>
    IEnumerator LoadScene(float wait, int sceneID){
        yield return new WaitForSeconds(wait);
        UsedAdContinue = false;
        SceneManager.LoadScene(sceneID.ToString());
    }
    public void LoadScene(int sceneID){
        SceneManager.LoadScene(sceneID.ToString());
    }
    public void LoadNextScene(){
        UsedAdContinue = false;
        // With isInfinit true the same scene reloads; the shown level still advances because its
        // text comes from LastLevel.
        if (isInfinit == false)
        {
            SceneManager.LoadScene((levelID + 1).ToString());
        }
        else
        {
            SceneManager.LoadScene(levelID.ToString());
        }
        
    }

    public void DoubleCoinsClicked(){

        FirebaseEvents.UserClickedToStartRv(levelID);
        RewardType = "DoubleCoins";
        // getReward adds this amount on top of coins already earned, so 12 coins in the level
        // bring 12 more, doubling the take.
        RewardAmount = CoinsThisLevel;
        if (AdmobManager.instance != null)
        {
            AdmobManager.instance.ShowRewardedVideoAdAdmob();
        }
    }
    public void RewardedAds()
    {
        FirebaseEvents.UserClickedToStartRv(levelID);
        if (AdmobManager.instance != null)
        {
            AdmobManager.instance.ShowRewardedVideoAdAdmob();
        }
    }
    public void SecondChance()
    {
        AddOneToAchievementCounter("SecondChance");
        // Protection and the shield timer last until StopProtectedTime runs 2 seconds later.
        IsProtectedTime = true;
        gameIsRunning = true;
        UsedAdContinue = true;
        SetUIPanels(false, true, false, false);
        // Cancels the pending ShowTryToLosePanel so Restart does not appear after continuing.
        StopAllCoroutines();
        CurrentBall.GetComponent<Ball>().Reset();
        Time.timeScale = 1;
        UI.ShieldTimer.SetActive(true);
        // Invoke finds the method by name, so renaming StopProtectedTime would leave the shield on
        // with no error.
        Invoke("StopProtectedTime", 2f);

        IsPlayerTryToLose = false;
    }

    public void StopProtectedTime()
    {
        IsProtectedTime = false;
        // The ball in play passed through obstacles during the shield; now they hit it again.
        CurrentBall.GetComponent<Collider>().isTrigger = false;
        UI.ShieldTimer.SetActive(false);
    }
    //reset progress
    public void resetProgress()
    {

        // Clears every saved key: coins, medals, level, purchases, selections, achievement
        // counters, gift times, sound and vibration.
        PlayerPrefs.DeleteAll();
    }
    public void HideEverything(){
        SetUIPanels(false, false, false, false);
    }
    public void OpenShop(){
        FirebaseAnalytics.LogEvent("ShopScreenOpened");
        SetUIPanels(false, true, false, false);
        UI.ShopPanel.SetActive(true);
    }
    public void CloseShop(){
        SetUIPanels(true, true, false, false);
        UI.ShopPanel.SetActive(false);
        // Reloading reruns Awake so the newly selected ball and field take effect.
        if (ShopChangeSomething){
            LoadScene(levelID);
            ShopChangeSomething = false;
        }
    }
    public void OpenSettings()
    {
        FirebaseAnalytics.LogEvent("SettingsScreenOpened");
        StopGamePlay();
        UI.settingsPanel.SetActive(true);
    }
    public void CloseSettings()
    {
        UI.settingsPanel.SetActive(false);
        ResumeGamePlay();
    }
    public void OpenChallenges()
    {
        FirebaseAnalytics.LogEvent("AchievementsScreenOpened");
        SetUIPanels(false, true, false, false);
        UI.ChallengesPanel.SetActive(true);
    }
    public void CloseChallenges()
    {
        SetUIPanels(true, true, false, false);
        UI.ChallengesPanel.SetActive(false);
    }
    #region prop
    /// <summary>
    /// Static, so it outlives scene loads; Awake sets it false on each load.
    /// </summary>
    [HideInInspector]
    public static bool gameIsRunning = false;
    #region UI elements
    /// <summary>
    /// Serializable lets the inspector show and assign the nested panel references.
    /// </summary>
    [System.Serializable]
    public class UIElements
    {
        public Slider slider;

        public GameObject preGamePanel, FixedTop, gamePanel,ShieldTimer;
        public GameObject tryToLosePanel;
        public GameObject winPanel;
        public GameObject settingsPanel;
        public GameObject ShopPanel;
        public GameObject ChallengesPanel;
        public Text currentLevel, nextLevel;
    }
    #endregion
    #endregion

    public void getReward(){
        #region TopTopAds
        Debug.Log("GameManager.RewardType:" + RewardType);
        // DoubleCoins adds the stored amount and moves to the next scene; SecondChance resumes the
        // run; any other value does nothing.
        if (RewardType == "DoubleCoins"){
            Coins += RewardAmount;
            FirebaseAnalytics.LogEvent("RvSeenDoubleCoins", new Parameter("RewardAmount", RewardAmount), new Parameter("Level", levelID));
            LoadNextScene();
        }
        else if (RewardType == "SecondChance"){
            FirebaseAnalytics.LogEvent("RvSeenSecondChance", "Level", levelID);
            instance.SecondChance();
        }
        #endregion
    }
    #region Achievements
    public void AddOneToAchievementCounter(string CounterName){
        // -1 marks a missing key, so the first call stores 1 and later calls add 1.
        int value = PlayerPrefs.GetInt(CounterName, -1);
        if (value == -1){
            PlayerPrefs.SetInt(CounterName, 1);
        }
        else{
            PlayerPrefs.SetInt(CounterName, value + 1);
        }
    }
    /// <summary>
    /// Same sentinel: the first call stores Amount itself, later calls add it.
    /// </summary>
    public void AddToAchievementCounter(string CounterName, int Amount){
        int value = PlayerPrefs.GetInt(CounterName, -1);
        if (value == -1){
            PlayerPrefs.SetInt(CounterName, Amount);
        }
        else{
            PlayerPrefs.SetInt(CounterName, value + Amount);
        }
    }
    public void SetValueToAchievementCounter(string key, int value){
        PlayerPrefs.SetInt(key, value);
    }
    #endregion

    #region ui

    /// <summary>
    /// Fast speed is a fixed 14, not derived from DefaultCameraSpeed; both speed buttons do nothing
    /// unless a run is active.
    /// </summary>
    public void OnFastForwardClick(){
        if (gameIsRunning){
            SetCameraSpeed(14);
            FastForwardBtn.gameObject.SetActive(false);
            SlowForwardBtn.gameObject.SetActive(true);
        }
    }
    public void OnSlowForwardClick(){
        if (gameIsRunning){
            SetCameraSpeed(DefaultCameraSpeed);
            SlowForwardBtn.gameObject.SetActive(false);
            FastForwardBtn.gameObject.SetActive(true);
        }
    }


    #endregion

    #region MadAchievements
    public void MakeSelectedBallBigger()
    {
        CurrentBall.GetComponent<Ball>().MakeBallBigger(8f);
    }
    public void MakeSelectedBallFly()
    {
        CurrentBall.GetComponent<Ball>().MakeBallFly(3f);
    }

    #endregion
}
