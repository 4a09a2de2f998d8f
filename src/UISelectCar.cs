/*
 * Lets the player page through ten cars, buy a locked car with coins or diamonds, upgrade an
 * unlocked car's four stats and pick the car to use. CarIndex is 1-based (1 to 10), and every
 * array lookup subtracts 1. Upgrade levels sit in one flat array with four entries per car. Paging
 * changes CarIndex and calls ShowCurrentCarAllInformation, which clamps the index in
 * ChangeCarPicture before any data is read. Purchases and upgrades go through PayGoldCoinSuccess
 * or PayPowerChunkSuccess, which open a tips panel on shortfall. On success the data is changed,
 * the view redrawn and persistent data saved.
 */
using UnityEngine;

public class UISelectCar : UIPanelBase {
    static UISelectCar StaticObject = null;

    /// <summary>
    /// 1-based car number, kept in 1 to 10 by ChangeCarPicture. It is copied from
    /// UIData.TheCarIndex only in the one-time InitInterface, so reopening the panel shows the last
    /// car browsed.
    /// </summary>
    private int CarIndex;   //选中的车辆序号

    /// <summary>
    /// UpgradeButton, CostSprite and CostLabel hold one entry per stat (0 acc, 1 dec, 2 fuel, 3
    /// time). UpgradeSprite holds 5 cells per stat and InformationSprite 20 per stat, laid out stat
    /// after stat.
    /// </summary>
    private Transform[] UpgradeButton;  //属性升级按钮
    private Transform[] CostSprite;     //升级价格图标
    private UISprite[] UpgradeSprite;   //升级等级贴图
    private UISprite[] InformationSprite;   //基础属性贴图
    private UILabel[] CostLabel;        //升级价格
    private UISelectCarData Script;     //界面数据脚本

    private UISprite CarPicture;    //车辆图片
    private Transform PointSign;    //当前车辆位置标记
    private UILabel CoinCostLabel;  //待选车的货币价格
    private UILabel DiamondCostLabel;   //待选车的钻石价格
    private Transform CarUseState;  //车辆使用选中标签容器
    private UISprite CarUseButtonSprite;    //使用车辆按钮贴图
    private UILabel CarUseLabel;    //车辆使用选中标签
    private Transform InforButton;  //查看车辆信息按钮
    private Transform GuideFinger;  //指引小手
    /// <summary>
    /// Per-frame y step for the guide finger. GuideAnimation subtracts it, so 0.8 moves the finger
    /// down and -0.8 moves it up.
    /// </summary>
    private float LerpValue = 0f;   //指引小手的线性偏移量

    //构造函数，设置默认动画
    private UISelectCar() {
        SetDefaultAnimation();
    }

    //初始化车辆界面
    public override void InitInterface(Transform Panel) {
        // Setup runs once; later calls return once ThisPanel is set.
        if (ThisPanel != null) {
            return;
        }
        //初始化UI的基础数据
        CommonInit(Panel);

        // These arrays come from the UISelectCarData component on the panel rather than from name
        // lookups.
        Script = ThisPanel.GetComponent<UISelectCarData>();
        UpgradeButton = Script.UpgradeButton;
        CostSprite = Script.CostSprite;
        UpgradeSprite = Script.UpgradeSprite;
        InformationSprite = Script.InformationSprite;
        CostLabel = Script.CostLabel;

        CarPicture = ChildIndex["CarPicture"].GetComponent<UISprite>();  //获取车辆图片
        CarIndex = UIData.TheCarIndex;  //以及需要选择的车辆序号
        CarPicture.spriteName = "Car" + CarIndex;

        PointSign = ChildIndex["Point"].Find("Point11");

        CarUseState = ChildIndex["CarUseState"];
        CarUseButtonSprite = CarUseState.GetComponent<UISprite>();
        CarUseLabel = CarUseState.GetChild(0).GetComponent<UILabel>();
        CoinCostLabel = ChildIndex["CoinBuyCar"].GetComponent<UILabel>();
        DiamondCostLabel = ChildIndex["DiamondBuyCar"].GetComponent<UILabel>();




        //注册切换车辆图片的按钮
        ButtonAddClickFunction("CarBack", OnClickCarBack);
        ButtonAddClickFunction("CarFront", OnClickCarFront);

        InforButton = ChildIndex["Infor"];

        // Button order fixes the stat index passed to CarUpgrade: 0 acc, 1 dec, 2 fuel, 3 time.
        UIEventListener.Get(UpgradeButton[0].gameObject).onClick = OnClickAcc;        //给加速度升级按钮注册回调函数
        UIEventListener.Get(UpgradeButton[1].gameObject).onClick = OnClickDec;			//给减速度升级按钮注册回调函数
        UIEventListener.Get(UpgradeButton[2].gameObject).onClick = OnClickFuel;    //给油耗升级按钮注册回调函数
        UIEventListener.Get(UpgradeButton[3].gameObject).onClick = OnClickMag;  //给磁力时间升级按钮注册回调函数

        //注册支付按钮，货币支付&钻石支付
        UIEventListener.Get(CoinCostLabel.transform.gameObject).onClick = OnClickCoinBuyCar;
        UIEventListener.Get(DiamondCostLabel.transform.gameObject).onClick = OnClickDiamondBuyCar;
        UIEventListener.Get(CarUseState.gameObject).onClick = OnClickUseCar;    //给车辆使用状态标签注册回调函数
        // The info button reacts to press and release, not to click; see OnPressInformation.
        UIEventListener.Get(ChildIndex["Infor"].gameObject).onPress = OnPressInformation;       //给车辆信息按钮注册回调函数
        GuideFinger = ChildIndex["Guide"].GetChild(0);   //获取新手指引小手
    }

    //车辆界面每次显示时，更新刷新显示内容
    public override void RefleshInterface() {
        Platform.HideFeatureView();
        ShowCurrentCarAllInformation();
        // Guide type 1 shows the finger by scaling its container to one. OnClickFuel hides it
        // again.
        if (UIData.guideType == 1) {
            ChildIndex["Guide"].localScale = Vector3.one;	//则显示引导指示小手
        }
    }

    //界面更新函数
    public override void UpdataInterface() {
        if (UIData.guideType == 1) {
            GuideAnimation(GuideFinger);
        }
    }

    //界面点击响应函数
    public override void ClickResponse() {
        // skipDelegate is a one-shot request code: 2, or Android Escape, returns to the parent
        // panel, while 0 or 1 opens the shop. Each is reset to -1 so it is acted on only once.
        if (UIData.skipDelegate == 2 ||
            Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
            UIData.skipDelegate = -1;
            SkipType = PanelSkip.ParentPanel;
        }
        if (UIData.skipDelegate == 0 || UIData.skipDelegate == 1) {	//金币不足，转到货币商城
            UIData.skipDelegate = -1;
            SkipType = PanelSkip.NextPanel;
            ChangeInterface(UIShop.GetSignalObject(), "UIShop");
        }
    }

    //引导指示小手的线性位移动画
    void GuideAnimation(Transform GuideFinger) {
        // Bobs the finger between y -290 and -320. At or above -290 it starts moving down 0.8 per
        // frame; at or below -320 it starts moving up. Between the bounds it keeps its last
        // direction.
        if (GuideFinger.localPosition.y >= -290f) {
            LerpValue = 0.8f;
        } else if (GuideFinger.localPosition.y <= -320f) {
            LerpValue = -0.8f;
        }
        GuideFinger.localPosition -= new Vector3(0f, LerpValue, 0f);
    }

    //按下切换车辆上一辆时的响应
    void OnClickCarBack(GameObject Obj) {
        // CarIndex may briefly reach 0 here, or 11 in OnClickCarFront. ChangeCarPicture clamps it
        // before any array is read.
        CarIndex -= 1;
        ShowCurrentCarAllInformation();

        //点击按钮的音效
        UIData.uiSoundPlayIndex = 4;
    }

    //按下切换车辆下一辆时的响应
    void OnClickCarFront(GameObject Obj) {
        CarIndex += 1;
        ShowCurrentCarAllInformation();

        //点击按钮的音效
        UIData.uiSoundPlayIndex = 4;
    }

    //点击返回上一级时的响应
    void OnClickPreviousUI(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 4;

        SkipType = PanelSkip.PreviousPanel;
    }

    //点击进入下一级时的响应
    void OnClickNextUI(GameObject Obj) {
        // Only an unlocked car can be taken on to scene selection. The chosen car is passed on in
        // UIData.TheCarIndex.
        if (UIPermanentData.carsUnLock[CarIndex - 1] != 1) {	//若车辆未解锁
            return;	//则什么也不做
        }
        UIData.uiSoundPlayIndex = 1;

        UIData.TheCarIndex = CarIndex;
        ChangeInterface(UISelectScene.GetSignalObject(), "UISelectScene");
        SkipType = PanelSkip.NextPanel;//入栈
    }

    //资源不足，增加资源购买回调函数
    void OnClickAddMoney(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 1;

        // Only an object named AddPowerChunk sets shopType to 1. Any other caller opens the shop
        // with shopType unchanged.
        if (Obj.name.Equals("AddPowerChunk")) {	//进入钻石商城按钮
            UIData.shopType = 1;
        }
        SkipType = PanelSkip.NextPanel;
        ChangeInterface(UIShop.GetSignalObject(), "UIShop");
    }

    //点击车辆使用按钮时的响应
    void OnClickUseCar(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 1;
        // TheCarIndex is set before SetCarUseState, which compares it with CarIndex, so the label
        // turns to Using at once. The choice is then copied to UIPermanentData.carIndex and saved.
        UIData.TheCarIndex = CarIndex;	//设置新车序号并刷新
        SetCarUseState();
        UIPermanentData.carIndex = UIData.TheCarIndex;	//并保存
        GamePermanentData.StorePermanentData();
    }

    //使用货币购买车辆
    void OnClickCoinBuyCar(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 1;
        // The coin cost is cast to int. On shortfall PayGoldCoinSuccess has already opened the
        // tips panel, and nothing is unlocked.
        if (!PayGoldCoinSuccess((int)GameConstData.GetCarsCoinCost(CarIndex - 1))) {
            return;
        }
        UIPermanentData.carsUnLock[CarIndex - 1] = 1;	//解锁车辆
        //购买成功的音效
        UIData.uiSoundPlayIndex = 10;
        // Redraws the car as unlocked: the upgrade panel and use button are shown, and the buy
        // buttons are moved off to x 480.
        SetCarInformation();
        Platform.FlurryLogEventMap("rollercoaster", "coinsBuy", "car-" + CarIndex);
        GamePermanentData.StorePermanentData();
    }

    //使用钻石购买车辆
    void OnClickDiamondBuyCar(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 1;
        // Same flow as the coin purchase, but paid from playerPowerChunk.
        int DiamondCost = (int)GameConstData.GetCarsDiamondCost(CarIndex - 1);
        if (!PayPowerChunkSuccess(DiamondCost)) {
            return;
        }
        UIPermanentData.carsUnLock[CarIndex - 1] = 1;	//解锁车辆
        //购买成功的音效
        UIData.uiSoundPlayIndex = 10;
        SetCarInformation();
        Platform.FlurryLogEventMap("rollercoaster", "diamondBuy", "car-" + CarIndex);
        GamePermanentData.StorePermanentData();
    }

    //查看车辆信息按下时的响应
    void OnPressInformation(GameObject Obj, bool State) {
        // While pressed, the base-stat panel moves in to x 0 and the upgrade panel out to -480;
        // release swaps them back. SetCarInformation shows this button only for unlocked cars,
        // whose default view is the upgrade panel.
        if (State) {
            //点击按钮的音效
            UIData.uiSoundPlayIndex = 1;
            ChildIndex["CarInformation"].localPosition = new Vector3(0f, -15f, 0f);
            ChildIndex["CarUpgrade"].localPosition = new Vector3(-480f, -10f, 0f);

        } else {
            ChildIndex["CarInformation"].localPosition = new Vector3(-480f, -15f, 0f);
            ChildIndex["CarUpgrade"].localPosition = new Vector3(0f, -10f, 0f);
        }
    }

    //加速度升级回调
    void OnClickAcc(GameObject Obj) {
        //点击按钮的音效
        UIData.uiSoundPlayIndex = 2;

        CarUpgrade(0);	//升级加速度
    }

    //减速度升级回调
    void OnClickDec(GameObject Obj) {
        CarUpgrade(1);	//升级减速度
    }

    //油耗升级回调
    void OnClickFuel(GameObject Obj) {
        CarUpgrade(2);	//升级油耗

        // This runs after CarUpgrade whatever its outcome: with guide type 1 the finger is hidden
        // and guideType becomes 0.
        if (UIData.guideType == 1) {
            ChildIndex["Guide"].localScale = Vector3.zero;	//则隐藏引导指示小手
            UIData.guideType = 0;//结束金币购买车辆的指引
        }
    }

    //磁铁时间升级回调
    void OnClickMag(GameObject Obj) {
        CarUpgrade(3);	//升级磁铁持续时间
    }

    //执行加速度、减速度、油耗、磁力时间的升级
    void CarUpgrade(int UpgradeIndex) {	//升级索引 [0,3]
        //点击升级按钮的音效
        UIData.uiSoundPlayIndex = 2;

        // Flat index with four stats per car: car 3, fuel gives (3-1)*4+2 = 10. Level 5 is the
        // cap, and locked cars are refused; both cases return before any payment.
        int CurrentUpgradeLevel = UIPermanentData.carUpgradeData[(CarIndex - 1) * 4 + UpgradeIndex];
        if (CurrentUpgradeLevel == 5
            || UIPermanentData.carsUnLock[CarIndex - 1] != 1) {
            return;
        }
        // The cost depends only on the current level, not on the car or the stat.
        int UpgradeCost = GameConstData.GetCarUpgradeCost(CurrentUpgradeLevel);
        if (PayGoldCoinSuccess(UpgradeCost)) {	//如果金币足够支付升级
            UpgradeSuccess(UpgradeIndex);	//则更新界面显示，保存数据等后续处理

            //升级成功的音效
            UIData.uiSoundPlayIndex = 11;

            GamePermanentData.StorePermanentData();
        }
    }

    //支付金币购买升级车辆的属性
    bool PayGoldCoinSuccess(int Cost) {	//制定属性升级所需的金币数
        // Coins are taken only when they cover the whole cost. Otherwise the shortfall is shown,
        // e.g. cost 500 with 320 coins gives "You need 180 more coins", and UICoinTip opens as a
        // tips panel.
        if (UIPermanentData.playerGoldCoins >= Cost) {	//若玩家金币足以支付
            UIPermanentData.playerGoldCoins -= Cost;	//则支付相应的金币
            return true;
        }
        SkipType = PanelSkip.TipsPanel;
        UIData.messageForJump =
            "You need " + (Cost - UIPermanentData.playerGoldCoins) + " more coins";
        ChangeInterface(UICoinTip.GetSignalObject(), "UICoinTip");
        return false;
    }

    //支付钻石购买车辆
    bool PayPowerChunkSuccess(int Cost) {
        if (UIPermanentData.playerPowerChunk >= Cost) {
            UIPermanentData.playerPowerChunk -= Cost;
            return true;
        }
        SkipType = PanelSkip.TipsPanel;
        UIData.messageForJump =
            "You need " + (Cost - UIPermanentData.playerPowerChunk) + " more diamonds";
        ChangeInterface(UICoinTip.GetSignalObject(), "UICoinTip");
        // Also sets shopType 1, the same value OnClickAddMoney sets for the AddPowerChunk button.
        UIData.shopType = 1;
        return false;
    }

    //属性支付成功后，对属性进行升级，并更新保存数据
    void UpgradeSuccess(int UpgradeIndex) {
        // The level is raised before both rows are redrawn, so they show the new level.
        UIPermanentData.carUpgradeData[(CarIndex - 1) * 4 + UpgradeIndex]++;

        ShowUpgradeInformation(UpgradeIndex);
        ShowBaseInformation(UpgradeIndex);

        int upGradeLevel = UIPermanentData.carUpgradeData[(CarIndex - 1) * 4 + UpgradeIndex];
        string CarType = string.Empty;
        // The event label follows car parity: even numbers are tagged diamond and odd ones coin.
        // For example, car 4 raising fuel to level 3 logs "car4-diamond-upgrade" with "fuel-3".
        if (CarIndex % 2 == 0) {
            CarType = "-diamond-";
        } else {
            CarType = "-coin-";
        }
        string Kind;
        if (UpgradeIndex == 0) {
            Kind = "acc-";
        } else if (UpgradeIndex == 1) {
            Kind = "dec-";
        } else if (UpgradeIndex == 2) {
            Kind = "fuel-";
        } else {
            Kind = "time-";
        }
        //记录升级事件.
        Platform.FlurryLogEventMap("rollercoster-upgrade", "car" + CarIndex + CarType + "upgrade", Kind + upGradeLevel);
    }

    //刷新界面中的车辆信息
    void RefleshCarInformation() {
        ShowAllBaseInformation();
        ShowAllUpgradeInformation();
        SetCarInformation();
    }

    //显示当前选择的车辆所有信息
    void ShowCurrentCarAllInformation() {
        // ChangeCarPicture must run first: it clamps CarIndex, which RefleshCarInformation then
        // uses as an array index.
        ChangeCarPicture();		//切换车辆图片
        RefleshCarInformation();	//切换车辆信息
    }

    //显示当前选择车辆的升级信息
    void ShowAllUpgradeInformation() {
        for (int i = 0; i < 4; i++) {	//四项升级信息
            ShowUpgradeInformation(i);
        }
    }

    //显示某项升级属性的升级信息
    void ShowUpgradeInformation(int InformationIndex) {	//属性类型索引
        int CurrentUpgradeLevel = UIPermanentData.carUpgradeData[(CarIndex - 1) * 4 + InformationIndex];
        // Of the stat's five cells, those below the level get nenglaingkuailan and the rest
        // shengji_nenglaingdicao. For stat 1 at level 2, cells 5 and 6 get the first sprite.
        for (int i = 0; i < 5; i++) {	//最多五级升级
            if (i < CurrentUpgradeLevel) {
                UpgradeSprite[InformationIndex * 5 + i].spriteName = "nenglaingkuailan";
            } else {
                UpgradeSprite[InformationIndex * 5 + i].spriteName = "shengji_nenglaingdicao";
            }
        }
        ShowUpgradeCost(InformationIndex, CurrentUpgradeLevel);	//显示该属性的升级信息
    }

    //显示某项属性的下一级升级价格
    void ShowUpgradeCost(int InformationIndex, int UpgradeNumber) {
        // At level 5 the label shows Full and the coin icon is hidden by scaling it to zero.
        // Otherwise the label shows the price of the next level.
        if (UpgradeNumber == 5) {	//若该属性升级已满
            CostLabel[InformationIndex].text = "Full";
            CostSprite[InformationIndex].localScale = Vector3.zero;	//则显示Full
        } else {
            CostLabel[InformationIndex].text =
                GameConstData.GetCarUpgradeCost(UpgradeNumber).ToString();	//显示兑换的金币树木
            CostSprite[InformationIndex].localScale = Vector3.one;
        }
    }

    //显示当前车辆的所有基础信息
    void ShowAllBaseInformation() {
        for (int i = 0; i < 4; i++) {	//刷新四项基础数据显示
            ShowBaseInformation(i);
        }
    }

    //显示某项当前车辆的基础数据
    void ShowBaseInformation(int InformationIndex) {	//属性类型索引
        // Each stat row has 20 cells: first the car's base value, then one cell per upgrade level,
        // and the remainder moved to depth -13 with its sprite unchanged. Base 6 at level 2 gives
        // cells 0-5 nenglaingkuai, 6-7 nenglaingkuailan and 8-19 at depth -13.
        int BaseInformation = GameConstData.GetCarBaseInformation(CarIndex - 1, InformationIndex);
        int UpgradeNumber = UIPermanentData.carUpgradeData[(CarIndex - 1) * 4 + InformationIndex];
        for (int i = 0; i < 20; i++) {
            if (i < BaseInformation) {
                InformationSprite[InformationIndex * 20 + i].depth = 3;
                InformationSprite[InformationIndex * 20 + i].spriteName = "nenglaingkuai";
            } else if (i < BaseInformation + UpgradeNumber) {
                InformationSprite[InformationIndex * 20 + i].depth = 3;
                InformationSprite[InformationIndex * 20 + i].spriteName = "nenglaingkuailan";
            } else {
                InformationSprite[InformationIndex * 20 + i].depth = -13;
            }
        }
    }

    //切换车辆图片
    void ChangeCarPicture() {
        // Keeps CarIndex inside 1 to 10, so the CarIndex-1 lookups stay within ten cars.
        if (CarIndex >= 10) {
            CarIndex = 10;
        } else if (CarIndex <= 1) {
            CarIndex = 1;
        }
        CarPicture.spriteName = "Car" + CarIndex;	//切换前面的车辆图片

        RefleshSelectCarButtonPosition();	//刷新切换车辆按钮的位置
        // The marker moves 20 units per car: car 1 sits at x -80, car 5 at 0 and car 10 at 100.
        PointSign.localPosition = new Vector3((CarIndex - 5) * 20, 290f, 0f);	//移动当前车辆位置标记
    }

    //设置车辆信息
    void SetCarInformation() {
        // Unlocked cars default to the upgrade view with the info button shown. Locked cars show
        // base stats, hide the info button and show a price.
        if (UIPermanentData.carsUnLock[CarIndex - 1] == 1) {	//如果已解锁
            ChildIndex["CarInformation"].localPosition = new Vector3(-480f, -15f, 0f);
            ChildIndex["CarUpgrade"].localPosition = new Vector3(0f, -10f, 0f);
            InforButton.localScale = Vector3.one;
            CarIsUnLock();
            SetCarUseState();
        } else {
            ChildIndex["CarInformation"].localPosition = new Vector3(0f, -15f, 0f);
            ChildIndex["CarUpgrade"].localPosition = new Vector3(-480f, -10f, 0f);
            InforButton.localScale = Vector3.zero;
            CarIsLock();
        }
    }

    //车辆已经解锁
    void CarIsUnLock() {
        ChildIndex["CoinBuyCar"].localPosition = new Vector3(480f, -15f, 0f);		//游离货币购买车辆按钮
        ChildIndex["DiamondBuyCar"].localPosition = new Vector3(480f, -15f, 0f);	//游离钻石购买车辆按钮
        CarUseState.localPosition = new Vector3(0f, -15f, 0f);
    }

    //设置车辆使用状态
    void SetCarUseState() {
        if (UIData.TheCarIndex == CarIndex) {	//如果车辆已在使用中
            CarUseLabel.text = "Using";
            CarUseButtonSprite.spriteName = "anniu_hui";
        } else {
            CarUseLabel.text = "Use";
            CarUseButtonSprite.spriteName = "anniu";
        }
    }

    //车辆未解锁当时的显示信息
    void CarIsLock() {
        CarUseState.localPosition = new Vector3(480f, -15f, 0f);
        // A GetBuyCarType value of 1 makes the car diamond-only; any other value sells it for
        // coins. Only the visible price label is updated.
        if (GameConstData.GetBuyCarType(CarIndex - 1) == 1f) {
            ChildIndex["CoinBuyCar"].localPosition = new Vector3(480f, -15f, 0f);		//游离货币购买车辆按钮
            ChildIndex["DiamondBuyCar"].localPosition = new Vector3(0f, -15f, 0f);	//显示钻石购买车辆按钮
            DiamondCostLabel.text = GameConstData.GetCarsDiamondCost(CarIndex - 1).ToString();	//设置钻石价格
        } else {
            ChildIndex["CoinBuyCar"].localPosition = new Vector3(0f, -15f, 0f);		//显示货币购买车辆按钮
            ChildIndex["DiamondBuyCar"].localPosition = new Vector3(480f, -15f, 0f);	//游离钻石购买车辆按钮
            CoinCostLabel.text = GameConstData.GetCarsCoinCost(CarIndex - 1).ToString();	//设置货币价格
        }
    }

    //刷新切换车辆按钮的位置
    void RefleshSelectCarButtonPosition() {
        // Car 1 moves CarBack off to x -480, and car 10 moves CarFront to x 480. Any other car
        // puts both arrows at their visible positions.
        if (CarIndex == 1) {	//若为第一辆车
            ChildIndex["CarBack"].localPosition = new Vector3(-480f, 143f, 0f);
        } else if (CarIndex == 10) {  //若为最后一辆车
            ChildIndex["CarFront"].localPosition = new Vector3(480f, 13f, 0f);
        } else {
            ChildIndex["CarBack"].localPosition = new Vector3(-176f, 143f, 0f);
            ChildIndex["CarFront"].localPosition = new Vector3(180f, 143f, 0f);
        }
    }

    //注册按钮的回调函数
    void ButtonAddClickFunction(string Name, UIEventListener.VoidDelegate OnClick) {
        UIEventListener.Get(ChildIndex[Name].gameObject).onClick = OnClick;
    }

    public static UIPanelBase GetSignalObject() {
        // Lazy singleton; the same panel object is reused on every call.
        if (StaticObject == null) {
            StaticObject = new UISelectCar();
        }
        return StaticObject;
    }
}
