/*
 * Main menu panel reached through a lazily created shared instance. InitInterface runs its setup
 * once: it wires the buttons and, on first entry, shows an ad, logs first-launch events and may
 * open the daily sign-in panel. RefleshInterface runs on each return to the menu, while
 * UpdataInterface pulses the Play button's scale and ClickResponse maps Android back to the exit
 * dialog. Button handlers only record the next panel and a skip type through the base class.
 */
using UnityEngine;

public class UIMainMenu : UIPanelBase {
    private float LerpValue;

    private Transform Play;
    private int EnterMainMenuTimes;

    /// <summary>
    /// Survives later InitInterface calls, so the first-entry work runs at most once per instance.
    /// </summary>
    private bool IsFirstEnterMainMenu = true;
    /// <summary>
    /// Set to false once the sign-in panel opens and back to true by RefleshInterface. While false,
    /// clicks on SignIn are ignored.
    /// </summary>
    private bool IsInThisPanel = true;

    private UIMainMenu() {
        SetDefaultAnimation();
    }

    private static UIMainMenu StaticObject = null;

    public override void InitInterface(Transform Panel) {
        // ThisPanel is set by CommonInit, so any later call returns without rewiring the buttons.
        if (ThisPanel != null) {
            return;
        }

        CommonInit(Panel);

        UIEventListener.Get(ChildIndex["Play"].gameObject).onClick = OnClickPlay;
        UIEventListener.Get(ChildIndex["GameSet"].gameObject).onClick = OnClickSet;
        UIEventListener.Get(ChildIndex["SignIn"].gameObject).onClick = OnClickSignIn;
        UIEventListener.Get(ChildIndex["MoreGame"].gameObject).onClick = OnClickMoreGame;
        UIEventListener.Get(ChildIndex["Gifts"].gameObject).onClick = OnClickGift;
        UIEventListener.Get(ChildIndex["VR"].gameObject).onClick = OnClickVr;

        Play = ChildIndex["Play"].GetChild(0);

        if (IsFirstEnterMainMenu) {
            IsFirstEnterMainMenu = false;
            Platform.ShowFullScreenSmall();
            if (UIPermanentData.enterGameTimes == 0) {
                Platform.FlurryLogEventMap("guide", "newbie", "1-enter game");
            }
            UIPermanentData.enterGameTimes++;
            if (Platform.IsFullScreenSmallShowing()) {
                Platform.FlurryLogEventMap("view", "Ads_show", "Ads_show");
            }
            // On later launches, a gap of at least one day since the last sign-in opens the
            // sign-in panel without a click.
            if (GetSpaceTime() >= 1 && UIPermanentData.enterGameTimes > 1) {
                OnClickSignIn(null);
            }
        }
    }

    public override void RefleshInterface() {
        // Covers the very first launch, which the InitInterface check skips. Before its increment
        // this count is 0 on the first refresh, so the check matches on the second refresh.
        if (EnterMainMenuTimes == 1 && UIPermanentData.enterGameTimes == 1 && GetSpaceTime() >= 1) {
            OnClickSignIn(null);
        }
        Platform.ShowFeatureView();
        UISceneMap.IsSelectScenePanel = false;
        // The exit dialog also hides the feature view, and other panels may change the far clip
        // plane. Both are set again on every return.
        Camera.main.farClipPlane = 800;
        // Resetting to 1 starts the Play pulse from its lower bound.
        Play.localScale = Vector3.one;
        // The MoreGame hint appears only after the first launch, while MoreGame was never clicked
        // and the network is up.
        if (UIPermanentData.enterGameTimes > 1 && UIPermanentData.clickMoreGameTimes == 0 && Platform.CheckNetworkAccess()) {
            ChildIndex["MoreGameTip"].localScale = Vector3.one;
        }
        else {
            ChildIndex["MoreGameTip"].localScale = Vector3.zero;
        }

        IsInThisPanel = true;

        EnterMainMenuTimes++;
    }

    public override void UpdataInterface() {
        PlayButtonAnimation();
    }

    public override void ClickResponse() {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
            OnClickQuit();
        }
    }

    private void OnClickPlay(GameObject obj) {
        UIData.uiSoundPlayIndex = 1;

        UISceneMap.IsSelectScenePanel = true;

        // ChangeInterface only records the target; the switch happens once the base-class getters
        // are read.
        ChangeInterface(UISelectScene.GetSignalObject(), "UISelectScene");
        SkipType = PanelSkip.NextPanel;

        if (UIPermanentData.clickPlayTimes == 0) {
            Platform.FlurryLogEventMap("guide", "newbie", "2-come in map");
        }
        UIPermanentData.clickPlayTimes++;
    }

    private void OnClickMoreGame(GameObject Obj) {
        UIData.uiSoundPlayIndex = 1;
        Platform.ShowMoreGames();

        if (UIPermanentData.clickMoreGameTimes == 0) {
            Platform.FlurryLogEventMap("view", "first-moreGameClick", "first-moreGameClick");
        }
        UIPermanentData.clickMoreGameTimes++;
        Platform.FlurryLogEventMap("view", "More Game_click", "More Game_click");
    }

    private void OnClickSet(GameObject Obj) {
        UIData.uiSoundPlayIndex = 1;

        ChangeInterface(UISet.GetSignalObject(), "UISet");
        SkipType = PanelSkip.ChildPanel;
    }

    private void OnClickSignIn(GameObject Obj) {
        // A null Obj marks the automatic opening, which bypasses this guard and plays no click
        // sound.
        if (!IsInThisPanel && Obj != null) {
            return;
        }
        if (Obj != null) {
            UIData.uiSoundPlayIndex = 1;
        }
        ChangeInterface(UISevenReward.GetSignalObject(), "UISevenReward");
        SkipType = PanelSkip.ChildPanel;

        IsInThisPanel = false;
    }

    private void OnClickGift(GameObject Obj) {
        if (!Platform.CheckNetworkAccess()) {
            return;
        }

        UIData.uiSoundPlayIndex = 1;
        // giftType values other than 0 or 1 still set SkipType, though no next panel is recorded.
        if (UIData.giftType == 0) {
            ChangeInterface(UILimitedTimeGift.GetSignalObject(), "UILimitedTimeGift");
        }
        else if (UIData.giftType == 1) {
            ChangeInterface(UIDailyGift.GetSignalObject(), "UIDailyGift");
        }
        SkipType = PanelSkip.ChildPanel;
    }

    private void OnClickQuit() {
        UIData.uiSoundPlayIndex = 1;
        ChangeInterface(UiExitGame.GetSignalObject(), "UIExitGame");
        SkipType = PanelSkip.NextPanel;
    }

    /// <summary>
    /// Returns whole calendar days from the stored last sign-in date, kept as year, month and day,
    /// to the server's current day. Both sides are cut to midnight, so a sign-in late on the
    /// previous day yields 1.
    /// </summary>
    private int GetSpaceTime() {
        int[] LastSignInDate = UIPermanentData.lastSignInTime;
        System.DateTime LastTime = new System.DateTime(LastSignInDate[0], LastSignInDate[1], LastSignInDate[2],0,0,0);
        long ServerSeconds = 0;
        if (Platform.CheckNetworkAccess()) {
            ServerSeconds = Platform.GetServerTime();
        }
        // Seconds become ticks, 10,000,000 each, counted from year 1, then shift by the ticks of
        // 1970-01-01 to count from 1970: 86400 lands one day after the start of 1970. Offline, ServerSeconds
        // stays 0 and the day count comes out negative.
        System.DateTime ServerTime = new System.DateTime(ServerSeconds * 10000000);
        ServerTime = ServerTime.AddTicks(new System.DateTime(1970, 1, 1).Ticks);
        ServerTime = new System.DateTime(ServerTime.Year, ServerTime.Month, ServerTime.Day,0,0,0);
        return (int)ServerTime.Subtract(LastTime).TotalDays;
    }

    private void PlayButtonAnimation() {
        // LerpValue is subtracted, so 0.005 shrinks and -0.005 grows. From 1.0 the button grows to
        // 1.2 over about 40 calls, then shrinks back.
        if (Play.localScale.x >= 1.2f) {
            LerpValue = 0.005f;
        }
        else if (Play.localScale.x <= 1.0f) {
            LerpValue = -0.005f;
        }
        Play.localScale -= new Vector3(LerpValue, LerpValue, 0);
    }

    private void OnClickVr(GameObject Obj) {
        // On devices flagged as bad, VR does nothing, not even the click sound.
        if (PhoneEnvironment.IsPhoneBad) {
            return;
        }

        UIData.uiSoundPlayIndex = 1;
        ChangeInterface(UIVrTip.GetSignalObject(), "UIVrTip");
        SkipType = PanelSkip.ChildPanel;
    }

    public static UIPanelBase GetSignalObject() {
        if (StaticObject == null) {
            StaticObject = new UIMainMenu();
        }

        return StaticObject;
    }
}
