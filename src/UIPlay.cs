using UnityEngine;

/// <summary>
/// The ride's screen: throttle, pause, view, change rail, fuel bottle and shield from the saved
/// stock, fuel gauge, and the end of the ride in the Success and Failure groups.
/// </summary>
public class UIPlay : UIPanelBase
{
    private const float SUCCESSDISTANCE = 10.0f;   // lead car this near the success tip finishes
    private const int FAILWAITTIME = 150;           // frames crashed, or standing without fuel, before the failure panel
    private static bool IsRated = false;            // the rating dialog once per run of the game

    private ResetObserver Restart;
    private UISlider Slider;
    private UISprite PowerSprite;
    private UILabel FuelLabel;
    private UILabel ShieldLabel;
    private Transform Success;
    private Transform Failure;
    private Transform[] Stars = new Transform[3];
    private UILabel CoinLabel;
    private Transform NextButton;

    private int EndState;           // 0 riding, 1 braking after the success tip, 2 end panel shown
    private int WaitTime;
    private int TouchedBottles;
    private int UsedShields;

    private UIPlay()
    {
        SetDefaultAnimation();
    }

    private static UIPlay StaticObject = null;

    public override void InitInterface(Transform Panel)
    {
        if (ThisPanel != null)
        {
            return;
        }
        CommonInit(Panel);

        Restart = ResetObserver.GetObject();
        Restart.AddObserver(new MessageDelegate(PlayReset));

        Slider = ChildIndex["Slider"].GetComponent<UISlider>();
        PowerSprite = ChildIndex["Power"].GetComponent<UISprite>();
        FuelLabel = ChildIndex["FuelBottle"].Find("Count").GetComponent<UILabel>();
        ShieldLabel = ChildIndex["Shield"].Find("Count").GetComponent<UILabel>();
        Success = ChildIndex["Success"];
        Failure = ChildIndex["Failure"];
        for (int i = 0; i < 3; i++)
        {
            Stars[i] = Success.Find("Star" + (i + 1));
        }
        CoinLabel = Success.Find("Coins").GetComponent<UILabel>();
        NextButton = Success.Find("Next");

        // The change rail button is only there when the track branches.
        NGUITools.SetActive(ChildIndex["ChangeRail"].gameObject, UIData.TheRailPointsForChangeRailPath != null);

        UIEventListener.Get(ChildIndex["Pause"].gameObject).onClick = OnClickPause;
        UIEventListener.Get(ChildIndex["View"].gameObject).onClick = OnClickView;
        UIEventListener.Get(ChildIndex["ChangeRail"].gameObject).onClick = OnClickChangeRail;
        UIEventListener.Get(ChildIndex["FuelBottle"].gameObject).onClick = OnClickFuelBottle;
        UIEventListener.Get(ChildIndex["Shield"].gameObject).onClick = OnClickShield;
        UIEventListener.Get(NextButton.gameObject).onClick = OnClickNext;
        UIEventListener.Get(Success.Find("Home").gameObject).onClick = OnClickHome;
        UIEventListener.Get(Failure.Find("Home").gameObject).onClick = OnClickHome;
        UIEventListener.Get(Failure.Find("ReStart").gameObject).onClick = OnClickReStart;

        PlayReset();
    }

    public override void RefleshInterface()
    {
        FuelLabel.text = UIPermanentData.fuelBottles.ToString();
        ShieldLabel.text = UIPermanentData.magTimes.ToString();
        // A home press while already paused needs no second pause.
        UIData.isClickAndroidHome = false;
    }

    public override void UpdataInterface()
    {
        if (EndState == 0)
        {
            UIData.TheSliderValue = Slider.value;
        }
        PowerSprite.fillAmount = UIData.CarCurrentPowerValue;
        if (UIData.TheShieldTime > 0)
        {
            UIData.TheShieldTime--;
        }
        if (UIData.CarGetPower)
        {
            TouchedBottles++;
        }
        CheckEnd();
    }

    public override void ClickResponse()
    {
        if (UIData.isClickAndroidHome)
        {
            UIData.isClickAndroidHome = false;
            OnClickPause(null);
        }
    }

    private void CheckEnd()
    {
        bool Stopped = Mathf.Abs(UIData.TheCurrentRealSpeed) < 0.001f;
        // TheEndDistance is 0 until SelfRun has measured it in this ride.
        if (EndState == 0 && UIData.ThePlayerStart && UIData.TheEndDistance > 0 && UIData.TheEndDistance < SUCCESSDISTANCE)
        {
            // The success tip is reached: brake to a stop in the success view.
            EndState = 1;
            UIData.TheGameSuccess = true;
            UIData.TheView = 5;
            UIData.TheSliderValue = 0;
            Slider.value = 0;
        }
        else if (EndState == 1 && Stopped)
        {
            ShowSuccess();
        }
        else if (EndState == 0)
        {
            // A crash (kept until reset), or standing still without fuel, ends the ride a while later.
            if (UIData.TheCarEventValue == 1 || UIData.TheCarEventValue == 2 || UIData.CarCurrentPowerValue <= 0 && Stopped)
            {
                WaitTime++;
            }
            else
            {
                WaitTime = 0;
            }
            if (WaitTime >= FAILWAITTIME)
            {
                EndState = 2;
                AddProgress(false, 0);
                NGUITools.SetActive(Failure.gameObject, true);
                GamePermanentData.StorePermanentData();
            }
        }
    }

    private void ShowSuccess()
    {
        EndState = 2;
        int Left = UIData.TheLeftPassengers;
        int StarNumber = Left >= 6 ? 3 : (Left >= 4 ? 2 : 1);
        int Coins = StarNumber * 100;
        int Index = UIData.TheLevel - 1;

        UIPermanentData.levelLock[Index] = 2;
        UIPermanentData.levelStars[Index] = Mathf.Max(UIPermanentData.levelStars[Index], StarNumber);
        OpenLevels();
        UIPermanentData.playerGoldCoins += Coins;
        AddProgress(true, Coins);

        for (int i = 0; i < 3; i++)
        {
            Stars[i].localScale = i < StarNumber ? Vector3.one : Vector3.zero;
        }
        CoinLabel.text = Coins.ToString();
        NGUITools.SetActive(NextButton.gameObject, UIData.TheLevel < 60 && UIPermanentData.levelLock[UIData.TheLevel] >= 1);
        NGUITools.SetActive(Success.gameObject, true);

        // The car's gold cup is won on its first three-star finish.
        if (StarNumber == 3 && UIPermanentData.carsGoldCup[UIData.TheCarIndex - 1] == 0)
        {
            UIPermanentData.carsGoldCup[UIData.TheCarIndex - 1] = 1;
            UIPermanentData.newGoldCup = UIData.TheCarIndex;
            UIData.messageForJump = "Three stars! You won the gold cup of this car.";
            ChangeInterface(UICupTip.GetSignalObject(), "UICupTip");
            SkipType = PanelSkip.ChildPanel;
        }
        else if (!IsRated)
        {
            IsRated = true;
            ChangeInterface(UIFiveStars.GetSignalObject(), "UIFiveStars");
            SkipType = PanelSkip.ChildPanel;
        }
        GamePermanentData.StorePermanentData();
    }

    /// <summary>
    /// Opens every locked level whose previous level is cleared; levels 16, 31 and 46 also need
    /// the stars of all levels before them that UISelectScene's star tips ask (26, 58, 102).
    /// </summary>
    private void OpenLevels()
    {
        int StarCount = 0;
        for (int i = 0; i < 60; i++)
        {
            int Need = i == 15 ? 26 : (i == 30 ? 58 : (i == 45 ? 102 : 0));
            if (i > 0 && UIPermanentData.levelLock[i] == 0 && UIPermanentData.levelLock[i - 1] == 2 && StarCount >= Need)
            {
                UIPermanentData.levelLock[i] = 1;
                UIPermanentData.unlockMaxLevel = Mathf.Max(UIPermanentData.unlockMaxLevel, i + 1);
            }
            StarCount += UIPermanentData.levelStars[i];
        }
    }

    /// <summary>
    /// Missions in play (state not 0), one rule each: 0 riders thrown off in a finished ride,
    /// 1 fuel bottles touched on the track, 2 finished rides, 3 rides finished with at least half
    /// the fuel, 4 shields used. Achievements: 0 riders thrown off, 6 finished rides, 7 failed
    /// rides, 8 coins won.
    /// </summary>
    private void AddProgress(bool IsSuccess, int Coins)
    {
        int Thrown = 6 - UIData.TheLeftPassengers;
        int Finished = IsSuccess ? 1 : 0;
        int[] Progress = {Thrown * Finished, TouchedBottles, Finished, UIData.CarCurrentPowerValue >= 0.5f ? Finished : 0, UsedShields};
        for (int i = 0; i < 5; i++)
        {
            if (UIPermanentData.missionState[i] != 0)
            {
                UIPermanentData.missionProgress[i] += Progress[i];
            }
        }
        UIPermanentData.achievementProgress[0] += Thrown;
        UIPermanentData.achievementProgress[6] += Finished;
        UIPermanentData.achievementProgress[7] += 1 - Finished;
        UIPermanentData.achievementProgress[8] += Coins;
    }

    // A ResetObserver delegate: the screen goes back to the start of the ride.
    private void PlayReset()
    {
        EndState = 0;
        WaitTime = 0;
        TouchedBottles = 0;
        UsedShields = 0;
        Slider.value = 0;
        UIData.TheEndDistance = 0;
        UIData.TheChangeRail = false;
        UIData.TheShieldTime = 0;
        NGUITools.SetActive(Success.gameObject, false);
        NGUITools.SetActive(Failure.gameObject, false);
    }

    private void OnClickPause(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        UIData.TheGamePause = true;
        ChangeInterface(UIPause.GetSignalObject(), "UIPause");
        SkipType = PanelSkip.ChildPanel;
    }

    private void OnClickView(GameObject Obj)
    {
        // The crash and success views are not left by hand.
        if (UIData.TheView > 3)
        {
            return;
        }
        UIData.uiSoundPlayIndex = 1;
        UIData.TheView = UIData.TheView % 3 + 1;
    }

    private void OnClickChangeRail(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        UIData.TheChangeRail = true;
    }

    private void OnClickFuelBottle(GameObject Obj)
    {
        if (UIPermanentData.fuelBottles <= 0 || EndState != 0)
        {
            return;
        }
        UIData.uiSoundPlayIndex = 1;
        UIPermanentData.fuelBottles--;
        UIData.CarCurrentPowerValue = 1f;
        FuelLabel.text = UIPermanentData.fuelBottles.ToString();
    }

    private void OnClickShield(GameObject Obj)
    {
        if (UIPermanentData.magTimes <= 0 || UIData.TheShieldTime > 0 || EndState != 0)
        {
            return;
        }
        UIData.uiSoundPlayIndex = 1;
        UIPermanentData.magTimes--;
        UsedShields++;
        // Upgrade slot 3 of the car: three seconds, and one more a level.
        UIData.TheShieldTime = (3 + UIPermanentData.carUpgradeData[(UIData.TheCarIndex - 1) * 4 + 3]) * 50;
        ShieldLabel.text = UIPermanentData.magTimes.ToString();
    }

    private void OnClickReStart(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        UIData.TheGameRestart = true;
        Restart.NotifyObserver();
        UIData.TheGameRestart = false;
    }

    private void OnClickNext(GameObject Obj)
    {
        UIData.TheLevel++;
        GoToStartScene(1);
    }

    private void OnClickHome(GameObject Obj)
    {
        GoToStartScene(3);
    }

    // Back through MidScene to the start scene, which opens the panel StartPanelType asks.
    private void GoToStartScene(int PanelType)
    {
        UIData.uiSoundPlayIndex = 1;
        ResetObserver.DeleteAllDelegates();
        UIManager.StartPanelType = PanelType;
        UIData.TheSceneName = "StartScene";
        Application.LoadLevel("MidScene");
    }

    public static UIPanelBase GetSignalObject()
    {
        if (StaticObject == null)
        {
            StaticObject = new UIPlay();
        }
        return StaticObject;
    }
}
