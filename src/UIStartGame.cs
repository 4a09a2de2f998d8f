/*
 * Fills and runs the level start panel. RefleshInterface writes the level number and one line for
 * each of the three queued missions. Back, or Escape on Android, sets SkipType to the parent
 * panel. Start loads MidScene with the game scene as the next scene. The panel is a single
 * instance made by GetSignalObject, and InitInterface does its setup only while ThisPanel is null.
 */
using UnityEngine;

/// <summary>
/// Level start panel over the map: level number, the three queued missions, Back and Start.
/// </summary>
public class UIStartGame : UIPanelBase
{
    // The game scene's name; MidScene's loader goes on to the scene named in TheSceneName.
    public const string GameSceneName = "GameScene";

    // Worded as UIMission words its missions.
    private string[] MissionTextStart = {"Finish the game and throw off  ", "Touch  ","Finish the game  ", "Finish the game with 50% remaining fuel  ","Use the Shield  "};
    /// <summary>
    /// Each end pairs by index with MissionTextStart around the target number. With a target of 5,
    /// mission 1 reads "Touch  5  bottles of fuel."
    /// </summary>
    private string[] MissionTextEnd = {"  people.","  bottles of fuel.","  times.","  times.","  times."};

    private UILabel LevelLabel;
    private UILabel[] MissionText = new UILabel[3];

    /// <summary>
    /// The constructor is private, so GetSignalObject is the only way to get the panel.
    /// </summary>
    private UIStartGame()
    {
        SetStartAnimation(UIStartGameStartAnimation.GetStaticObject());
        SetEndAnimation(UIStartGameEndAnimation.GetStaticObject());
    }

    private static UIStartGame StaticObject = null;

    public override void InitInterface(Transform Panel)
    {
        // A second call returns here, so the labels and click delegates are looked up and set only
        // once.
        if (ThisPanel != null)
        {
            return;
        }
        CommonInit(Panel);

        LevelLabel = ChildIndex["Level"].GetComponent<UILabel>();
        for (int i = 0; i < 3; i++)
        {
            // The labels are the children named Mission1 to Mission3.
            MissionText[i] = ChildIndex["Mission" + (i + 1)].GetComponent<UILabel>();
        }
        UIEventListener.Get(ChildIndex["Back"].gameObject).onClick = OnClickBack;
        UIEventListener.Get(ChildIndex["Start"].gameObject).onClick = OnClickStart;
    }

    public override void RefleshInterface()
    {
        LevelLabel.text = UIData.TheLevel.ToString();
        // levelMission is what UIPause shows during the ride.
        for (int i = 0; i < 3; i++)
        {
            int Mission = UIPermanentData.missionQueue[i];
            // Each mission has two targets, chosen by its state. With state 1 or 2, mission 3
            // reads target index 6 or 7.
            int Target = GameConstData.GetMissionTarget(2 * Mission + UIPermanentData.missionState[Mission] - 1);
            UIData.levelMission[i] = MissionTextStart[Mission] + Target + MissionTextEnd[Mission];
            MissionText[i].text = UIData.levelMission[i];
        }
    }

    public override void UpdataInterface()
    {

    }

    public override void ClickResponse()
    {
        // Escape counts as Back only on Android.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            OnClickBack(null);
        }
    }

    private void OnClickBack(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 4;
        // This only sets SkipType. Whatever reads SkipType makes the change of panel.
        SkipType = PanelSkip.ParentPanel;
    }

    private void OnClickStart(GameObject Obj)
    {
        UIData.uiSoundPlayIndex = 1;
        UIData.TheSceneName = GameSceneName;
        Application.LoadLevel("MidScene");
    }

    public static UIPanelBase GetSignalObject()
    {
        if (StaticObject == null)
        {
            StaticObject = new UIStartGame();
        }
        return StaticObject;
    }
}
