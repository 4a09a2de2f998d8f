/*
 * Exit confirmation panel, reached through a lazily created shared instance and opened from the
 * main menu. Its button layout follows the exit ad: while the ad shows, buttons sit at y -320 and
 * the tip at 320, and once it closes they move to -50 and 50. Yes saves permanent data, optionally
 * schedules a notification and closes the game. No, or Android back, is recorded and acted on in
 * the next UpdataInterface, which requests the previous panel and hides the ad.
 */
using UnityEngine;

public class UiExitGame : UIPanelBase {
    private bool IsClickNo;

    /// <summary>
    /// Starts true to match the ad-visible layout, so the first update without an ad moves
    /// everything inward.
    /// </summary>
    private bool IsShowState = true;

    private UiExitGame() {
        SetDefaultAnimation();
    }

    private static UiExitGame StaticObject = null;
    public override void InitInterface(Transform Panel) {
        if (ThisPanel != null) {
            return;
        }
        CommonInit(Panel);

        UIEventListener.Get(ChildIndex["Yes"].gameObject).onClick = OnClickYes;
        UIEventListener.Get(ChildIndex["No"].gameObject).onClick = OnClickNo;
        UIEventListener.Get(ChildIndex["MoreGame"].gameObject).onClick = OnClickMoreGame;
    }

    public override void RefleshInterface() {
        Platform.ShowFullScreenExitSmall();
        Platform.HideFeatureView();

        // Clears a No from the previous visit so the dialog does not close at once.
        IsClickNo = false;
    }

    public override void UpdataInterface() {
        // Compares the ad state with the layout every update, so it changes only when they
        // disagree. Ad_show is logged only when the ad reappears.
        if (!Platform.IsFullScreenSmallShowing() && IsShowState) {
            HideState();
        }
        else if (Platform.IsFullScreenSmallShowing() && !IsShowState) {
            ShowState();
            Platform.FlurryLogEventMap("view", "Ads_show", "Ads_show");
        }
        // Stays true until the next RefleshInterface, so PreviousPanel is requested again on each
        // update until the dialog is refreshed.
        if (IsClickNo) {
            BackToMainMenu();
        }
    }

    public override void ClickResponse() {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
            OnClickNo(null);
        }
    }

    private void OnClickNo(GameObject Obj) {
        IsClickNo = true;

        UIData.uiSoundPlayIndex = 1;
    }


    private void BackToMainMenu() {
        SkipType = PanelSkip.PreviousPanel;
        Platform.HideFullScreenSmall();
    }

    private void OnClickYes(GameObject Obj) {
        UIData.uiSoundPlayIndex = 1;

        if (UIPermanentData.notification == 1) {
            Platform.SetNotification();
        }
        // Saving before CloseGame keeps this session's data.
        GamePermanentData.StorePermanentData();
        Platform.CloseGame();
    }

    private void ShowState() {
        ChildIndex["Yes"].localPosition = new Vector3(-130, -320, 0);
        ChildIndex["No"].localPosition = new Vector3(130, -320, 0);
        ChildIndex["MoreGame"].localPosition = new Vector3(0, -320, 0);
        ChildIndex["ExitGameTips"].localPosition = new Vector3(0, 320, 0);

        IsShowState = true;
    }

    private void HideState() {
        ChildIndex["Yes"].localPosition = new Vector3(-130, -50, 0);
        ChildIndex["No"].localPosition = new Vector3(130, -50, 0);
        ChildIndex["MoreGame"].localPosition = new Vector3(0, -50, 0);
        ChildIndex["ExitGameTips"].localPosition = new Vector3(0, 50, 0);

        IsShowState = false;
    }

    private void OnClickMoreGame(GameObject Obj) {
        UIData.uiSoundPlayIndex = 1;
        Platform.ShowMoreGames();
    }

    public static UIPanelBase GetSignalObject() {
        if (StaticObject == null) {
            StaticObject = new UiExitGame();
        }
        return StaticObject;
    }
}
