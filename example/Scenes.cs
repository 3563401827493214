/*
 * Builds every scene in code: Start registers Build as Host.SceneBuilder and starts the engine at
 * scene "0". Build then receives a scene name; "0" gets First and any other name gets Level. First
 * makes the objects of the starting scene: init, remote config, sound, multiplayer, the coin label
 * and the level loader. Level makes the camera, the managers, the generator and the whole canvas
 * of panels. It also places every template (balls, fields, platforms, shop and challenge rows,
 * gift days) under an inactive Prefabs object. Small helpers create objects, add components and
 * wire click listeners. Several button objects are named after the handler they call, and the
 * click command matches these names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes that the Unity editor would hold, built in code: scene "0" starts the game, scenes "1"
/// to "11" are the level. Prefabs sit under an inactive "Prefabs" object, so they never run
/// themselves; art is blank placeholders with names.
/// </summary>
public static class Scenes
{
    /// <summary>A fresh engine that starts at scene 0.</summary>
    public static void Start(int seed)
    {
        // The builder is registered before Host.Start, which is given the first scene name "0" and
        // the seed unchanged.
        Host.SceneBuilder = Build;
        Host.Start("0", seed);
    }

    static void Build(string scene)
    {
        // Only "0" is special; every other scene name builds the same level layout through Level.
        if (scene == "0") First();
        else Level();
    }

    static void First()
    {
        Add<Init>(New("Init"));
        Add<RemoteConfig>(New("RemoteConfig"));
        var sound = New("SoundManager");
        var soundManager = Add<SoundManager>(sound);
        // The AudioSource sits on the SoundManager's own object and serves as efxSource for both
        // the looping music and the one-shot effects.
        soundManager.efxSource = Add<AudioSource>(sound);
        soundManager.bgm = new AudioClip("Music");
        soundManager.pop1 = new AudioClip("Pop1");
        soundManager.pop2 = new AudioClip("Pop2");
        soundManager.playerLose = new AudioClip("PlayerLose");
        soundManager.playerWin = new AudioClip("PlayerWin");
        soundManager.newProduct = new AudioClip("NewProduct");
        soundManager.btnSfx = new AudioClip("Button");
        soundManager.collectMedalSfx = new AudioClip("CollectMedal");
        Add<MultiplayerController>(New("MultiplayerController"));
        var general = New("GeneralFunction");
        // The coin label is a child Text of the GeneralFunction object, assigned straight onto the
        // component that Add returns.
        Add<GeneralFunction>(general).coinsLbl = Label("CoinsLbl", general);
        Add<LevelLoader>(New("LevelLoader"));
    }

    static void Level()
    {
        // Created at the root and inactive. The templates below keep their own active flag true
        // and are inactive only through this parent.
        var assets = New("Prefabs", null, false);

        // The camera starts 10 above the origin. The Viewpoint child at local (0, -10, 4)
        // therefore lands at world (0, 0, 4) while the camera is unrotated and unscaled there.
        var mainCamera = At(New("Main Camera"), 0, 10, 0);
        // The MainCamera tag is what Camera.main looks for; the show command uses it to print the
        // camera position.
        mainCamera.tag = "MainCamera";
        Add<UnityEngine.Camera>(mainCamera);
        // Unity's Camera and the game's own Camera component go on the same object; the fully
        // qualified name on the line above tells them apart.
        Add<Camera>(mainCamera);
        At(New("Viewpoint", mainCamera), 0, -10, 4);
        var admob = Add<AdmobManager>(New("AdmobManager"));
        admob.enableTestMode = true;
        admob.appID = "ca-app-pub-test";
        Add<DataController>(New("DataController"));
        var generator = Add<LevelGenerator>(New("LevelGenerator"));
        generator.colorOptions = new LevelGenerator.ColorOptions
        {
            changeColors = true, backgroundColor = new Color(0.4f, 0.7f, 1f), colorBlockMaterial = new Material("ColorBlock")
        };
        generator.prefabs = new LevelGenerator.Prefabs
        {
            emptyPlatform = Platform(assets, "EmptyPlatform", false, false),
            startPlatform = Platform(assets, "StartPlatform", true, false),
            finishPlatform = Platform(assets, "FinishPlatform", false, true),
            listOfPlatforms = new[] { Track(assets, "TrackRightLane", 1), Track(assets, "TrackLeftLane", -1) }
        };
        var infinity = Add<InfinityLevel>(New("InfinityLevel"));

        // The manager object is built inactive, and InfinityLevel keeps a reference to it. In
        // Unity's model, the GameManager, LevelOptimization and ChallengesController on it do not
        // wake until it is switched on.
        var managers = New("GameManager", null, false);
        infinity.gameManager = managers;
        var gm = Add<GameManager>(managers);
        Add<LevelOptimization>(managers);
        var challenges = Add<ChallengesController>(managers);
        // Ball arguments are price, price in the other coin, that coin's type and minimum level.
        // For example, Bowlingball costs 15, or 150 in Medal, from level 0.
        gm.Balls = new List<GameObject>
        {
            Ball(assets, "Soccerball", 0, 0, "Trophy", 0), Ball(assets, "Baseball", 50, 5, "Trophy", 1),
            Ball(assets, "Basketball", 100, 10, "Trophy", 0), Ball(assets, "Bowlingball", 15, 150, "Medal", 0),
            Ball(assets, "Tennisball", 250, 25, "Trophy", 5)
        };
        // Fields take the same prices, and Field fixes their coin type to Trophy and their minimum
        // level to 0.
        gm.Fields = new List<GameObject> { Field(assets, "SoccerField", 0, 0), Field(assets, "BasketballCourt", 100, 10) };
        gm.TrophyPrefab = New("Trophy", assets);
        Add<MeshRenderer>(gm.TrophyPrefab).sharedMaterial = new Material("Trophy");
        Add<MeshFilter>(gm.TrophyPrefab).sharedMesh = new Mesh("Trophy");
        gm.TrophyDisappering = New("TrophyDisappearing", assets);
        Add<MeshRenderer>(gm.TrophyDisappering);
        gm.MedalMaterial = new Material("Medal");

        var canvas = New("Canvas");
        var top = New("FixedTop", canvas);
        var fixedTop = Add<FixedTop>(top);
        fixedTop.TrophiesCounter = New("TrophiesCounter", top);
        // The coin count is shown by a Text under TrophiesCounter, and the medal count by one
        // under MedalsCounter.
        gm.coinsLbl = Label("Coins", fixedTop.TrophiesCounter);
        fixedTop.MedalsCounter = New("MedalsCounter", top);
        gm.medalsLbl = Label("Medals", fixedTop.MedalsCounter);

        var game = New("GamePanel", canvas);
        gm.levelLbl = Label("LevelLbl", game);
        var progress = New("ProgressSlider", game);
        var ui = gm.UI = new GameManager.UIElements
        {
            FixedTop = top, gamePanel = game, slider = Add<Slider>(progress),
            currentLevel = Label("CurrentLevel", progress), nextLevel = Label("NextLevel", progress)
        };
        // The fast- and slow-forward buttons start hidden; the three buttons after them start
        // visible.
        gm.FastForwardBtn = Button("OnFastForwardClick", game, gm.OnFastForwardClick, false);
        gm.SlowForwardBtn = Button("OnSlowForwardClick", game, gm.OnSlowForwardClick, false);
        Button("OpenSettings", game, gm.OpenSettings);
        Button("MakeSelectedBallBigger", game, gm.MakeSelectedBallBigger);
        Button("MakeSelectedBallFly", game, gm.MakeSelectedBallFly);
        // The shield timer object is hidden and carries both a Slider and the ShieldTimer
        // component.
        ui.ShieldTimer = New("ShieldTimer", game, false);
        Add<Slider>(ui.ShieldTimer);
        Add<ShieldTimer>(ui.ShieldTimer);

        ui.preGamePanel = New("PreGameMenu", canvas);
        var menu = Add<PreGameMenu>(ui.preGamePanel);
        Button("StartGame", ui.preGamePanel, gm.StartGame);
        // The menu keeps the buttons' GameObjects, not their Button components.
        menu.ShopIcon = Button("OpenShop", ui.preGamePanel, gm.OpenShop).gameObject;
        menu.ChallengesIcon = Button("OpenChallenges", ui.preGamePanel, gm.OpenChallenges).gameObject;
        // The completed-challenges badge starts hidden; its text label is a child, stored as a
        // GameObject.
        menu.CompletedChallengesLbl = New("CompletedChallengesLbl", ui.preGamePanel, false);
        menu.CompletedChallengesText = Label("CompletedChallengesText", menu.CompletedChallengesLbl).gameObject;

        // This panel and its two buttons start hidden. Restart calls PlayerLose, so its object
        // name differs from its handler.
        ui.tryToLosePanel = New("TryToLosePanel", canvas, false);
        Button("StartRV", ui.tryToLosePanel, gm.RewardedAds, false);
        Button("Restart", ui.tryToLosePanel, gm.PlayerLose, false);

        ui.winPanel = New("WinPanel", canvas, false);
        var win = Add<WinPanel>(ui.winPanel);
        // One object serves as both gm.WinPanelRvOffer and win.CollectedCoinsAmountText; the
        // CoinsThisLevel label is its child.
        gm.WinPanelRvOffer = win.CollectedCoinsAmountText = New("WinPanelRvOffer", ui.winPanel);
        Label("CoinsThisLevel", gm.WinPanelRvOffer);
        win.StartRvBtn = Button("DoubleCoinsClicked", ui.winPanel, gm.DoubleCoinsClicked).gameObject;
        Button("LoadNextScene", ui.winPanel, gm.LoadNextScene);

        ui.settingsPanel = New("SettingsPanel", canvas, false);
        var settings = Add<Settings>(ui.settingsPanel);
        // These three buttons call Settings' own methods, unlike reset and close below, which call
        // GameManager.
        settings.Sound = Button("Sound", ui.settingsPanel, settings.changeSoundStatus).gameObject;
        settings.Vibration = Button("Vibration", ui.settingsPanel, settings.changeVibrationStatus).gameObject;
        settings.Rate = Button("RateGame", ui.settingsPanel, settings.RateGame).gameObject;
        settings.SoundOn = new Sprite("SoundOn");
        settings.SoundOff = new Sprite("SoundOff");
        settings.VibrationOn = new Sprite("VibrationOn");
        settings.VibrationOff = new Sprite("VibrationOff");
        Button("resetProgress", ui.settingsPanel, gm.resetProgress);
        Button("CloseSettings", ui.settingsPanel, gm.CloseSettings);

        ui.ShopPanel = New("ShopPanel", canvas, false);
        var shops = Add<ShopsController>(ui.ShopPanel);
        shops.ShopsIcons = new List<Sprite> { new Sprite("BallsTab"), new Sprite("FieldsTab") };
        shops.TabsToolbar = New("TabsToolbar", ui.ShopPanel);
        Button("CloseShop", ui.ShopPanel, gm.CloseShop);
        // The shop tab template is an object named "onClick" under Prefabs. Wire gives it an Image
        // and a Button whose listener is this template component's onClick method.
        var tab = New("onClick", assets);
        shops.TabTemplate = Add<ShopTabBtn>(tab);
        Wire(tab, shops.TabTemplate.onClick);
        shops.ShopTemplate = ShopTemplate(assets);

        ui.ChallengesPanel = New("ChallengesPanel", canvas, false);
        var challengesUI = Add<ChallengesUI>(New("ChallengesUI", ui.ChallengesPanel));
        // CC is the ChallengesController placed on the GameManager object above.
        challengesUI.CC = challenges;
        Button("CloseChallenges", ui.ChallengesPanel, gm.CloseChallenges);
        var completed = New("ChallengeCompletedPopup", ui.ChallengesPanel, false);
        // The completed popup starts hidden, and ChallengesUI stores its Image component.
        challengesUI.ChallengeCompletedPopup = Add<Image>(completed);
        challengesUI.PrizeAmountText = Label("PrizeAmount", completed);
        Button("HideCompletedPopup", completed, challengesUI.HideCompletedPopup);
        // The header template holds a Title label with the fixed text "Challenges".
        challengesUI.FirstChildBar = New("ChallengesHeader", assets);
        Label("Title", challengesUI.FirstChildBar, "Challenges");
        challengesUI.ChallengePrefab = ChallengeTemplate(assets);

        var gift = Add<DailyGiftController>(New("DailyGiftController", canvas));
        gift.giftSfx = new AudioClip("Gift");
        gift.DailyGiftPanel = New("DailyGiftPanel", gift.gameObject, false);
        // The innermost New runs first, so this builds DailyGiftPanel > DailyGiftScrollView >
        // Viewport > Content, and no reference to any of them is kept.
        New("Content", New("Viewport", New("DailyGiftScrollView", gift.DailyGiftPanel)));
        Button("OnGetClick", gift.DailyGiftPanel, gift.OnGetClick);
        var day = New("OnDayClick", assets);
        // The day template's Image is the one Wire adds, read back through the Button that Wire
        // returns.
        gift.SingleDayPrefab = Wire(day, gift.OnDayClick).GetComponent<Image>();
        Label("DayIndex", day);
        Label("GiftAmount", New("AvailableGift", day));
        // Of the day's state children, takenGift starts hidden and UnavailableGift visible.
        New("takenGift", day, false);
        New("UnavailableGift", day);

        var quit = Add<QuitGame>(New("QuitGame", canvas));
        quit.QuitPanel = New("QuitPanel", quit.gameObject, false);
        Button("OnYesClick", quit.QuitPanel, quit.OnYesClick);
        Button("OnNoClick", quit.QuitPanel, quit.OnNoClick);

        // A TextMesh at (0, 0.1, 14), just above the floor-top height of 0 used by the platforms.
        Add<TextMesh>(At(New("Start Text"), 0, 0.1f, 14));
        var fields = Add<FieldObjectController>(New("FieldObjectController"));
        fields.SoccerFieldModel = Model(assets, "SoccerFieldModel");
        fields.BasketballCourtModel = Model(assets, "BasketballCourtModel");
        fields.BaseballFieldModel = Model(assets, "BaseballFieldModel");
        // The rival is built in the live scene rather than under Prefabs, so it is active from the
        // start.
        Rival();
        var demo = Add<CharacterDemoControls>(New("CharacterDemoControls"));
        demo.transition = Add<TransitionalObject>(New("Transition", canvas, false));
        // This button sits directly on the canvas, so click finds it whichever panel is showing.
        Button("SwitchStyles", canvas, demo.SwitchStyles);
    }

    /// <summary>
    /// The parent is set before the active flag. With no parent the object stays at the root;
    /// active defaults to true.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    /// <summary>
    /// The label is a new child object with that name; its text defaults to empty.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(New(name, parent));
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, bool active = true) => Add<Image>(New(name, parent, active));

    /// <summary>
    /// Puts an Image and a Button on the given object and adds one click listener. Callers read
    /// that Image back with GetComponent&lt;Image&gt;, as for the day template and item.Locked.
    /// </summary>
    static Button Wire(GameObject go, UnityAction call)
    {
        Add<Image>(go);
        var button = Add<Button>(go);
        button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// The object's name is what the click command matches, which is why, for example, the
    /// StartGame button is named after its handler.
    /// </summary>
    static Button Button(string name, GameObject parent, UnityAction call, bool active = true) => Wire(New(name, parent, active), call);

    static GameObject Model(GameObject assets, string name)
    {
        var model = New(name, assets);
        Add<MeshRenderer>(model).sharedMaterial = new Material(name);
        return model;
    }

    /// <summary>
    /// The shop icon sprite is named after the product, so "Soccerball" gets "SoccerballIcon".
    /// </summary>
    static void Product(GameObject go, string name, int price, int otherPrice, string coinType, int minLevel)
    {
        var product = Add<Product>(go);
        product.Price = price;
        product.AnotherCoinPrice = otherPrice;
        product.CoinType = coinType;
        product.MinLevel = minLevel;
        product.ShopIcon = new Sprite(name + "Icon");
        product.ProductName = name;
    }

    static GameObject Ball(GameObject assets, string name, int price, int otherPrice, string coinType, int minLevel)
    {
        // The ball template sits at (0, 0.5, 8): half a unit above the floor top at y 0, and 3
        // units right of the rival at x -3.
        var ball = At(New(name, assets), 0, 0.5f, 8);
        ball.tag = "Player";
        Add<MeshRenderer>(ball).sharedMaterial = new Material(name);
        // A heavy body keeps the steering force small beside the speed.
        Add<Rigidbody>(ball).mass = 100;
        // In Unity's physics model, a trigger collider reports contacts as trigger events instead
        // of blocking movement.
        Add<SphereCollider>(ball).isTrigger = true;
        Product(ball, name, price, otherPrice, coinType, minLevel);
        // The player's ball and the rival both get DefaultSpeed 7.
        Add<Ball>(ball).DefaultSpeed = 7;
        return ball;
    }

    static GameObject Field(GameObject assets, string name, int price, int otherPrice)
    {
        var go = New(name, assets);
        var field = Add<Field>(go);
        // Materials take the field name plus a suffix, such as SoccerFieldStart, SoccerFieldMid
        // and SoccerFieldFinish.
        field.StartBlock = new Material(name + "Start");
        field.MidBlock = new Material(name + "Mid");
        field.FinishBlock = new Material(name + "Finish");
        Product(go, name, price, otherPrice, "Trophy", 0);
        return go;
    }

    /// <summary>A platform 15 long and 12 wide whose floor's top is at y 0.</summary>
    static GameObject Platform(GameObject assets, string name, bool isStart, bool isFinish)
    {
        var platform = New(name, assets);
        platform.tag = "Platform";
        // The floor's centre is at y -0.5 and its box is 1 high, so its top is -0.5 + 0.5 = 0. It
        // is 12 wide on x and 15 long on z.
        var floor = At(New("Floor", platform), 0, -0.5f, 0);
        floor.tag = "Floor";
        Add<BoxCollider>(floor).size = new Vector3(12, 1, 15);
        Add<MeshRenderer>(floor);
        var controller = Add<FloorController>(floor);
        controller.isStart = isStart;
        controller.isFinish = isFinish;
        if (isFinish)
        {
            // Only finish platforms get this trigger. It is 12 wide and 2 high, centred at y 1, so
            // it spans the whole floor width from y 0 to 2 across z 0.
            var finish = At(New("Finish", platform), 0, 1, 0);
            Add<Finish>(finish);
            var box = Add<BoxCollider>(finish);
            box.isTrigger = true;
            box.size = new Vector3(12, 2, 1);
        }
        return platform;
    }

    /// <summary>A row of blocks with a free lane on one side (side 1: right), a block sweeping the
    /// other half, and spheres.</summary>
    static GameObject Track(GameObject assets, string name, int side)
    {
        var platform = Platform(assets, name, false, false);
        var color = New("Color", New("Obstacles", platform));
        // Each fixed block is 3 wide at z -3. For side 1, the centres -4.5, -1.5 and 1.5 cover x
        // -6 to 3 and leave 3 to 6 free; side -1 negates each x to mirror this.
        foreach (float x in new[] { -4.5f, -1.5f, 1.5f }) Block(color, x * side, -3, 3);
        // The sweeping block is 2 wide at z 4. For side 1 it starts at x -3 and moves between -5
        // and 0; for side -1 it starts at 3 with the range 0 to 5.
        var moving = Add<MovingLeftRight>(Block(color, -3 * side, 4, 2));
        moving.XMin = side > 0 ? -5 : 0;
        moving.XMax = side > 0 ? 0 : 5;
        moving.speed = 0.05f;
        // Sphere x positions are mirrored the same way through x * side. A z of ±6.5 keeps them on
        // the platform, whose 15 length spans -7.5 to 7.5.
        foreach (var (x, z) in new[] { (4.5f, 0f), (4.5f, 6.5f), (-4f, 0f), (0f, 6.5f), (-2f, -6.5f) })
        {
            var sphere = At(New("gameplayObject", platform), x * side, 0, z);
            Add<SphereCollider>(sphere);
            Add<MeshRenderer>(sphere).sharedMaterial = new Material("Sphere");
            Add<MeshFilter>(sphere).sharedMesh = new Mesh("Sphere");
            Add<gameplayObject>(sphere);
        }
        return platform;
    }

    static GameObject Block(GameObject parent, float x, float z, float width)
    {
        // Positions are local to the Color object. At y 0.5, a block 1 high has its base on the
        // floor top at y 0.
        var block = At(New("Obstacle", parent), x, 0.5f, z);
        block.tag = "Obstacle";
        block.transform.localScale = new Vector3(width, 1, 1);
        Add<MeshRenderer>(block);
        Add<Rigidbody>(block);
        Add<BoxCollider>(block);
        Add<Obstacle>(block);
        return block;
    }

    static Shop ShopTemplate(GameObject assets)
    {
        var go = New("Shop", assets);
        var shop = Add<Shop>(go);
        shop.ProductsContainer = New("ProductsContainer", go).transform;
        shop.TrophyIcon = new Sprite("Trophy");
        shop.MedalIcon = new Sprite("Medal");
        shop.CantAffordPopup = New("CantAffordPopup", go, false);
        var popup = Add<CantAffordPopup>(shop.CantAffordPopup);
        Picture("ProductImagePopup", shop.CantAffordPopup);
        Picture("AnotherCoinImage", shop.CantAffordPopup);
        Label("PriceAnotherCoin", shop.CantAffordPopup);
        Picture("Locked", Button("BuyingBtnAlt", shop.CantAffordPopup, popup.OnBuyClick).gameObject);
        Button("Close", shop.CantAffordPopup, popup.Close);

        // The ShopItem template is a separate object under Prefabs, not a child of the Shop; the
        // Shop only refers to its component.
        var itemObject = New("ShopItem", assets);
        var item = shop.ShopItemTemplate = Add<ShopItem>(itemObject);
        Add<Image>(itemObject);
        Picture("ProductImage", itemObject);
        item.PriceDisplay = Label("PriceDisplay", itemObject);
        item.ProductNameLbl = Label("ProductNameLbl", itemObject);
        // The buy, progress, select, selected and locked parts of an item all start hidden.
        item.BuyingButton = Button("OnBuyBtnClick", itemObject, item.OnBuyBtnClick, false);
        // Two objects share the name ShowCantAffordPopup and the same handler: this one carries
        // the progress slider, and the one further down carries the Locked image.
        var slider = Button("ShowCantAffordPopup", itemObject, item.ShowCantAffordPopup, false).gameObject;
        item.ProgressSlider = Add<Slider>(slider);
        Label("MaxValue", slider);
        item.CoinIcon = Picture("CoinIcon", slider).gameObject;
        item.SelectBtn = Button("OnSelectClick", itemObject, item.OnSelectClick, false);
        item.SelectedLbl = Picture("Selected", itemObject, false);
        item.Locked = Button("ShowCantAffordPopup", itemObject, item.ShowCantAffordPopup, false).GetComponent<Image>();
        item.LockedText = Label("LockedText", item.Locked.gameObject);
        item.BGWithSlider = new Sprite("ItemWithSlider");
        item.BoughtItemBG = new Sprite("ItemBought");
        item.SelectedItemBG = new Sprite("ItemSelected");
        // The item reuses the shop's Trophy and Medal sprites instead of making new ones.
        item.TrophyIcon = shop.TrophyIcon;
        item.MedalIcon = shop.MedalIcon;
        return shop;
    }

    static GameObject ChallengeTemplate(GameObject assets)
    {
        // In the challenge row template, the slider object and the prize button start hidden.
        var row = New("Challenge", assets);
        Add<Image>(row);
        var challenge = Add<Challenge>(row);
        challenge.slider = Add<Slider>(New("Slider", row, false));
        challenge.DescriptionDisplay = Label("Description", row);
        challenge.ProgressTextDisplay = Label("Progress", row);
        challenge.PrizeTypeImage = Picture("PrizeType", row);
        challenge.PrizeAmountLbl = Label("PrizeAmount", row);
        challenge.btn = Button("GetPrizeButton", row, challenge.OnClick, false);
        challenge.PrizeTypeIcon = new Sprite("Medal");
        challenge.ReadyBackground = new Sprite("ChallengeReady");
        return row;
    }

    /// <summary>The rival ball with its five radars ahead of it.</summary>
    static void Rival()
    {
        // The rival sits at x -3, with the same y and z as the ball template.
        var go = At(New("OponentBall"), -3, 0.5f, 8);
        Add<MeshRenderer>(go).sharedMaterial = new Material("Rival");
        Add<Rigidbody>(go);
        Add<SphereCollider>(go);
        var rival = Add<OponentBall>(go);
        rival.DefaultSpeed = 7;
        // Radar offsets are local to the rival: the centre and ±1.5 at z 2.5, and ±3 at z 1.5.
        // With a depth of 3, the centre radar covers z 1 to 4 ahead of the rival's centre.
        rival.RadarCenter = Radar(rival, "RadarCenter", 0, 2.5f);
        rival.RadarRight = Radar(rival, "RadarRight", 1.5f, 2.5f);
        rival.RadarLeft = Radar(rival, "RadarLeft", -1.5f, 2.5f);
        rival.RadarVeryRight = Radar(rival, "RadarVeryRight", 3, 1.5f);
        rival.RadarVeryLeft = Radar(rival, "RadarVeryLeft", -3, 1.5f);
    }

    /// <summary>
    /// Each radar is a 1 × 1 × 3 trigger box made as a child of the rival, so it moves with it. Its
    /// father field links back to the rival, and RadarSide holds the object's name, such as
    /// "RadarVeryLeft".
    /// </summary>
    static OponentRadar Radar(OponentBall rival, string name, float x, float z)
    {
        var go = At(New(name, rival.gameObject), x, 0, z);
        var box = Add<BoxCollider>(go);
        box.isTrigger = true;
        box.size = new Vector3(1, 1, 3);
        var radar = Add<OponentRadar>(go);
        radar.father = rival;
        radar.RadarSide = name;
        return radar;
    }
}
