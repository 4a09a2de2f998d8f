/*
 * Drives the level-selection screen for a 60-level map. Once bound to its panel, it unlocks level
 * buttons, stars and path lines from UIPermanentData.levelLock and levelStars, and shows
 * star-count gates at levels 16, 31 and 46. On each refresh it recomputes part of
 * achievementProgress and the badge counts for gold cups, achievements and missions, and it places
 * a guide finger according to UIData.guideType. Level buttons and the mission, achievement, gold
 * cup, car and gift buttons switch panels directly. The back and add-money buttons only set
 * UIData.skipDelegate, which ClickResponse later turns into a panel change.
 */
using UnityEngine;

public class UISelectScene : UIPanelBase
{

    private UISelectScene()
    {
        SetDefaultAnimation();
    }

    private static UISelectScene StaticObject = null;

    private Transform SceneMap;
    private Transform Stars;
    private Transform PathLine;
    private Transform Lock;
    UISprite Line;
    private Transform Scene;

    private UILabel AchievementTips;
    private UILabel GoldCupTips;
    private UILabel MissionTips;

    private UISprite GoldCupSprite;
    private UISprite GoldCupBackSprite;
    private UISprite CarSprite;

    /// <summary>
    /// Step per update for the guide finger; its sign sets the direction the finger moves.
    /// </summary>
    private float LerpValue = 0.8f;
    private Transform GuideFinger;

    public override void InitInterface(Transform Panel)
    {
        if (ThisPanel != null)
        {
            return;
        }

        CommonInit(Panel);

        AchievementTips = ChildIndex["Achievement"].GetChild(1).GetComponent<UILabel>();
        GoldCupTips = ChildIndex["GoldCup"].GetChild(1).GetComponent<UILabel>();
        MissionTips = ChildIndex["Mission"].GetChild(1).GetComponent<UILabel>();

        // SceneMap and PathLine come from UISceneMap and must be set before this panel is bound.
        SceneMap = UISceneMap.SceneMap;
        PathLine = UISceneMap.PathLine;
        ShowSceneMap();

        GoldCupSprite = ChildIndex["GoldCup"].GetComponent<UISprite>();
        CarSprite = ChildIndex["Cars"].GetComponent<UISprite>();
        GoldCupBackSprite = ChildIndex["GoldCup"].Find("Back").GetComponent<UISprite>();

        GuideFinger = ChildIndex["Guide"].GetChild(0);
        
        UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickPreviousUI;

        UIEventListener.Get(ChildIndex["Mission"].gameObject).onClick = OnclickMission;
        UIEventListener.Get(ChildIndex["Achievement"].gameObject).onClick = OnClickAchievement;
        UIEventListener.Get(ChildIndex["GoldCup"].gameObject).onClick = OnClickGoldCup;

        UIEventListener.Get(ChildIndex["AddGoldCoin"].gameObject).onClick = OnClickAddMoney;
        UIEventListener.Get(ChildIndex["AddPowerChunk"].gameObject).onClick = OnClickAddMoney;

        UIEventListener.Get(ChildIndex["Cars"].gameObject).onClick = OnClickCars;
        UIEventListener.Get(ChildIndex["Gifts"].gameObject).onClick = OnClickGift;
    }

    public override void RefleshInterface()
    {
        Platform.ShowFeatureView();

        AchievementNotify();

        RefleshTips();

        // guideType 0 hides the guide and restores the normal depths. Type 1 points the finger at
        // the Cars button and lifts CarSprite above the guide. Any other value points it at the
        // gold cup and lifts that sprite and its back.
        if (UIData.guideType == 0)
        {
            CarSprite.depth = 3;
            GoldCupSprite.depth = 3;
            GoldCupBackSprite.depth = 4;

            ChildIndex["Guide"].localScale = Vector3.zero;
        }
        else if (UIData.guideType == 1)
        {
            ChildIndex["Guide"].localScale = Vector3.one;
            GuideFinger.localPosition = new Vector3(155.0f, -200.0f, 0.0f);

            CarSprite.depth = 20;
        }
        else
        {
            ChildIndex["Guide"].localScale = Vector3.one;
            GoldCupSprite.depth = 20;
            GoldCupBackSprite.depth = 21;

            GuideFinger.localPosition = new Vector3(-25.0f, -200.0f, 0.0f);
        }
    }

    public override void UpdataInterface()
    {
        
        Camera.mainCamera.farClipPlane = 0;
        if (UIData.guideType != 0)
        {
            GuideAnimation(GuideFinger);
        }
    }

    /// <summary>
    /// On Android the Escape key goes back at once. Otherwise the method checks skipDelegate: -1
    /// means no request, 2 means back, and 0 or 1 means open the shop. The request is reset to -1
    /// before it is acted on, so it runs only once.
    /// </summary>
    public override void ClickResponse()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SkipType = PanelSkip.PreviousPanel;
                UIData.uiSoundPlayIndex = 4;
                return;
            }
        }

        if (UIData.skipDelegate == -1)
        {
            return;
        }

        //回上一界面
        if (UIData.skipDelegate == 2)
        {
            UIData.skipDelegate = -1;
            UISceneMap.IsSelectScenePanel = false;
            SkipType = PanelSkip.PreviousPanel;
        }
        //打开道具购买界面
        if (UIData.skipDelegate == 0 || UIData.skipDelegate == 1)
        {
            UIData.skipDelegate = -1;
            SkipType = PanelSkip.NextPanel;
            ChangeInterface(UIShop.GetSignalObject(), "UIShop");
        }
    }

    void OnClickScene(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        //传递关卡数值于场景（关卡号对应场景号）
        UIData.TheLevel = StringToInt(Obj.name);

        this.ChangeInterface(UIStartGame.GetSignalObject(), "UIStartGame");

        this.SkipType = PanelSkip.ChildPanel;

        // firstOpen counts opens of each level, so first-open analytics fire only while the count
        // is still zero.
        if (UIPermanentData.firstOpen[UIData.TheLevel - 1] == 0)
        {
            Platform.FlurryLogEventMap("level", "first-open", "level-" + UIData.TheLevel);

            if (UIData.TheLevel == 1)
            {
                Platform.FlurryLogEventMap("guide", "newbie", "3-choose level-1");
            }

            if (UIData.TheLevel == 2)
            {
                Platform.FlurryLogEventMap("guide", "newbie", "8-choose level-2");
            }

            if (UIData.TheLevel == 3)
            {
                Platform.FlurryLogEventMap("guide", "newbie", "14-choose level-3");
            }

            if (UIData.TheLevel == 4)
            {
                Platform.FlurryLogEventMap("guide", "newbie", "17-choose level-4");
            }
        }

        UIPermanentData.firstOpen[UIData.TheLevel - 1]++;

    }

    void ShowSceneMap()
    {
        for (int i = 0; i < 60; ++i)
        {
            ShowSignalScene(i);
        }
    }

    /// <summary>
    /// levelLock 0 means locked, and the level only gets a possible star tip. A value of 1 or more
    /// removes the lock icon, makes the button clickable and lights the path from the previous
    /// level. A value of 2 or more also shows the earned stars.
    /// </summary>
    void ShowSignalScene(int Index)
    {
        if (UIPermanentData.levelLock[Index] == 0)
        {
            StarTips(Index);
            return;
        }

        Scene = SceneMap.GetChild(Index);
        UIEventListener.Get(Scene.gameObject).onClick = OnClickScene;

        if (UIPermanentData.levelLock[Index] >= 1)
        {
            Lock = Scene.Find("Lock");

            Lock.localScale = Vector3.zero;

            if (Index >= 1)
            {
                ShowPathLine(Index - 1);
            }
        }

        if (UIPermanentData.levelLock[Index] >= 2)
        {
            Stars = Scene.Find("Stars");

            ShowStars(Stars, UIPermanentData.levelStars[Index]);
        }
    }

    /// <summary>
    /// Gate levels at indices 15, 30 and 45 show a star counter only after index 9, 24 or 39 has
    /// been cleared (levelLock 2). Their requirements are 26, 58 and 102 stars.
    /// </summary>
    void StarTips(int Index)
    {
        if (Index == 15 || Index == 30 || Index == 45)
        {
            if (Index == 15 && UIPermanentData.levelLock[9] == 2)
            {
                SetStarTips(SceneMap.GetChild(Index).Find("StarTips").GetComponent<UILabel>(), Index, 26);
                return;
            }
            if (Index == 30 && UIPermanentData.levelLock[24] == 2)
            {
                SetStarTips(SceneMap.GetChild(Index).Find("StarTips").GetComponent<UILabel>(), Index, 58);
                return;
            }
            if (Index == 45 && UIPermanentData.levelLock[39] == 2)
            {
                SetStarTips(SceneMap.GetChild(Index).Find("StarTips").GetComponent<UILabel>(), Index, 102);
                return;
            }
           
        }
    }

    void SetStarTips(UILabel TipsLabel,int Level,int StarNum)
    {
        TipsLabel.transform.localScale = Vector3.one;

        // Adds up the stars of every level before the gate. For index 15 that is
        // levelStars[0..14], shown for example as "20/26".
        int StarCount = 0;

        for (int i = 0; i < Level; ++i)
        {
            StarCount += UIPermanentData.levelStars[i];
        }

        TipsLabel.text = StarCount + "/" + StarNum;
    }

    void ShowStars(Transform Stars, int StarNumber)
    {
        // The Stars transform needs at least StarNumber children, and the first StarNumber of them
        // are made visible.
        for (int i = 0; i < StarNumber; ++i)
        {
            Stars.GetChild(i).localScale = Vector3.one;
        }
    }

    void ShowPathLine(int Index)
    {
        Line = PathLine.GetChild(Index).GetComponent<UISprite>();

        // A line using guaijiao_02 switches to guaijiao_01, and any other line becomes zhixian_01.
        if (Line.spriteName.Equals("guaijiao_02"))
        {
            Line.spriteName = "guaijiao_01";
        }
        else
        {
            Line.spriteName = "zhixian_01";
        }
    }

    void OnClickPreviousUI(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 4;
        // The back button only records the request; ClickResponse carries out the change.
        UIData.skipDelegate = 2;
    }

    void OnclickMission(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        ChangeInterface(UIMission.GetSignalObject(), "UIMission");

        this.SkipType = PanelSkip.ChildPanel;

        // Analytics are logged only during the first seven sign-in days, and the first-open flag
        // is set once.
        if (UIPermanentData.signInDays <= 7)
        {
            Platform.FlurryLogEventMap("mission", "open", "day-" + UIPermanentData.signInDays);

            if (UIPermanentData.missionFirstOpen == 0)
            {
                UIPermanentData.missionFirstOpen = 1;

                Platform.FlurryLogEventMap("mission", "first-open", "day-" + UIPermanentData.signInDays);
            }
        }
    }

    void OnClickAchievement(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        ChangeInterface(UIAchievement.GetSignalObject(), "UIAchievement");

        this.SkipType = PanelSkip.ChildPanel;

        if (UIPermanentData.signInDays<= 7)
        {
            Platform.FlurryLogEventMap("achievement", "open", "day-" + UIPermanentData.signInDays);

            if (UIPermanentData.achievementFirstOpen == 0)
            {
                UIPermanentData.achievementFirstOpen = 1;

                Platform.FlurryLogEventMap("achievement", "first-open", "day-" + UIPermanentData.signInDays);
            }
        }
    }

    void OnClickGoldCup(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        ChangeInterface(UIGoldCup.GetSignalObject(), "UIGoldCup");

        this.SkipType = PanelSkip.ChildPanel;

        // Clicking the gold cup completes guide type 2 by clearing guideType and hiding the guide.
        if (UIData.guideType == 2)
        {
            UIData.guideType = 0;
            ChildIndex["Guide"].localScale = Vector3.zero;
        }
    }


    void OnClickCars(GameObject Obj)
    {
        // A null Obj skips the click sound, so this method can be called from code without a
        // click.
        if (Obj != null)
        {
            UIData.uiSoundPlayIndex = 1;
        }
        ChangeInterface(UISelectCar.GetSignalObject(), "UISelectCar");

        this.SkipType = PanelSkip.ChildPanel;

        if (UIData.guideType == 1)
        {
            ChildIndex["Guide"].localScale = Vector3.zero;
        }

        if (UIPermanentData.rollercoasterFirstOpen == 0 && UIPermanentData.signInDays <= 7)
        {
            UIPermanentData.rollercoasterFirstOpen = 1;
			Platform.FlurryLogEventMap("rollercoaster", "first-open", "day-" + UIPermanentData.signInDays);

        }
    }

    void GuideAnimation(Transform GuideFinger)
    {
        // Moves the finger up and down between y -200 and -230. At or above -200 the step becomes
        // +0.8, which moves it down; at or below -230 it becomes -0.8, which moves it up. In
        // between, the current direction is kept, so one sweep takes about 38 calls.
        if (GuideFinger.localPosition.y >= -200)
        {
            LerpValue = 0.8f;
        }
        else if (GuideFinger.localPosition.y <= -230)
        {
            LerpValue = -0.8f;
        }

        GuideFinger.localPosition -= new Vector3(0, LerpValue, 0.0f);
    }

	void OnClickAddMoney(GameObject Obj)
	{
        UIData.uiSoundPlayIndex = 1;
		// Both add buttons share this handler, and the button name picks the shop type and the
		// request that ClickResponse handles.
		if(Obj.name.Equals("AddPowerChunk"))
		{            
            UIData.shopType = 1;
            UIData.skipDelegate = 1;
		}
		else
		{
			UIData.shopType = 0;
			UIData.skipDelegate = 0;
		}
	}

    void AchievementNotify()
    {
        int i =0;
        // Counts how many levels in a row, starting from the first, are cleared (levelLock 2). A
        // gap stops the count.
        for (; i < 60 && UIPermanentData.levelLock[i] == 2; i++);
        UIPermanentData.achievementProgress[1] = i;

        i=0;
        // Counts how many levels in a row, starting from the first, have three stars.
        for (; i < 60 && UIPermanentData.levelStars[i] == 3; i++);
        UIPermanentData.achievementProgress[2] = i;

        i=0;
        // i ends as the highest unlocked index, divided by 15 into blocks; for example, index 31
        // gives 2.
        for (int j = 0; j < UIPermanentData.levelLock.Length; j++)
        {
            if (UIPermanentData.levelLock[j] >= 1)
            {
                i = j;
            }
        }
        UIPermanentData.achievementProgress[3] = i / 15;

        i=0;
        int FullyUpgradedCars = 0;
        for(int j = 0; j < UIPermanentData.carsUnLock.Length; j++)
        {
            if(UIPermanentData.carsUnLock[j] == 1)
            {
                i++;
                // carUpgradeData holds four upgrade levels per car, and a car counts as fully
                // upgraded only when all four equal 5.
                if (UIPermanentData.carUpgradeData[j*4] == 5 && 
                    UIPermanentData.carUpgradeData[j*4+1] == 5 && 
                    UIPermanentData.carUpgradeData[j*4+2] == 5 &&
                    UIPermanentData.carUpgradeData[j*4+3] == 5)
                {
                    FullyUpgradedCars++;
                }
            }
        }
        UIPermanentData.achievementProgress[4] = i;
        UIPermanentData.achievementProgress[5] = FullyUpgradedCars;
    }

    public static UIPanelBase GetSignalObject()
    {
        if (StaticObject == null)
        {
            StaticObject = new UISelectScene();
        }
        return StaticObject;
    }

    void RefleshTips()
    {
        SetGoldCupTips();
        SetAchievementTips();
        SetMissionTips();
    }

    void SetGoldCupTips()
    {
        int GoldCupFinish = 0;
        int TipsNum = 0;
        for (int i = 0; i < 10; i++)
        {
            if (UIPermanentData.carsGoldCup[i] == 1)
                GoldCupFinish += 1;
        }

        // The badge shows gold cups earned by the first ten cars minus
        // UIPermanentData.playerGoldCups.
        TipsNum = GoldCupFinish - UIPermanentData.playerGoldCups;

        SetTips(GoldCupTips, TipsNum);
    }

    void SetAchievementTips()
    {
        int AchievementTip = 0;
        for (int i = 0; i < 9; i++)
        {
            // An achievement in state 3 is skipped. Otherwise its target index is i + state*9, so
            // achievement 2 in state 1 uses target 11.
            if (UIPermanentData.achievementState[i] == 3)
                continue;

            if (UIPermanentData.achievementProgress[i] >= GameConstData.GetAchievementTarget(i + UIPermanentData.achievementState[i] * 9))
            {
                AchievementTip++;
            }
        }

        SetTips(AchievementTips, AchievementTip);
    }

    void SetMissionTips()
    {
        int MissionTip = 0;

        for (int i = 0; i < 3; i++)
        {
            int MissionIndex = UIPermanentData.missionQueue[i];
            // Only the three queued missions are checked, with target index MissionIndex*2 + state
            // - 1. Mission 4 in state 1 uses target 8, and in state 2 uses target 9.
            if (UIPermanentData.missionProgress[MissionIndex] >= GameConstData.GetMissionTarget(MissionIndex * 2 + UIPermanentData.missionState[MissionIndex] - 1))
            {
                MissionTip++;
            }
        }

        SetTips(MissionTips, MissionTip);
    }

    void SetTips(UILabel TipsLabel, int TipsNumber)
    {
        // A count of zero hides the badge by scaling it to zero instead of showing "0".
        if (TipsNumber == 0)
        {
            TipsLabel.transform.localScale = Vector3.zero;
        }
        else
        {
            TipsLabel.transform.localScale = Vector3.one;
            TipsLabel.text = TipsNumber + "";
        }
    }

    void OnClickGift(GameObject Obj)
    {
        // Without network access the click is ignored entirely, with no sound and no panel change.
        if (!Platform.CheckNetworkAccess())
        {
            return;
        }

        UIData.uiSoundPlayIndex = 1;

        if (UIData.giftType == 0)
        {
            ChangeInterface(UILimitedTimeGift.GetSignalObject(), "UILimitedTimeGift");
        }
        else if (UIData.giftType == 1)
        {
            ChangeInterface(UIDailyGift.GetSignalObject(), "UIDailyGift");
        }

        SkipType = PanelSkip.ChildPanel;
    }

    /// <summary>
    /// Keeps only the decimal digits in order and skips every other character, so "Level12" and
    /// "1a2" both give 12.
    /// </summary>
    private int StringToInt(string Str)
    {
        int Result = 0;
        for (int i = 0; i < Str.Length; i++)
        {
            if (Str[i] >= '0' && Str[i] <= '9')
            {
                Result = Result * 10 + (Str[i] - '0');
            }
        }

        return Result;
    }
}
