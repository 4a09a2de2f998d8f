/*
 * Runs the pause panel for a level in play, using one lazily created instance. Once bound to its
 * panel it shows the three mission texts and the level number, and it switches the music and sound
 * flags kept in UIPermanentData. RefleshInterface clears IsSetTimeScale, so UpdataInterface holds
 * Time.timeScale at zero until Continue, ReStart or Home sets the flag; after that UpdataInterface
 * keeps time at normal speed. Continue and ReStart close the panel through SkipType = ParentPanel,
 * while Home drops every reset observer and loads another scene.
 */
using UnityEngine;

public class UIPause : UIPanelBase {

    /// <summary>
    /// Private, so the only instance comes from GetSignalObject.
    /// </summary>
    private UIPause()
    {
        SetDefaultAnimation();
    }

    private static UIPause StaticObject = null;
    private ResetObserver Restart;
    private UILabel MissionOneText;
    private UILabel MissionTwoText;
    private UILabel MissionThreeText;
    private bool IsSetTimeScale = false;
    private Transform MusicBackSprite;
    private Transform SoundBackSprite;

    private UILabel CurrentLevelLabel;

    /// <summary>
    /// Returns at once when ThisPanel is already set, so the child lookups and click handlers are
    /// not bound a second time.
    /// </summary>
    public override void InitInterface(Transform Panel)
    {
        if (ThisPanel != null)
        {
            return;
        }

        CommonInit(Panel);

        Restart = ResetObserver.GetObject();

        MissionOneText = ChildIndex["Mission1"].GetComponent<UILabel>();
        MissionTwoText = ChildIndex["Mission2"].GetComponent<UILabel>();
        MissionThreeText = ChildIndex["Mission3"].GetComponent<UILabel>();
        // UIData.levelMission must hold at least three entries, one for each mission label.
        MissionOneText.text = UIData.levelMission[0];
        MissionTwoText.text = UIData.levelMission[1];
        MissionThreeText.text = UIData.levelMission[2];

        CurrentLevelLabel = ChildIndex["Level"].GetComponent<UILabel>();
        
        // The back sprite of each toggle is the first child of its button, and its scale shows or
        // hides it.
        MusicBackSprite = ChildIndex["Music"].GetChild(0);
        SoundBackSprite = ChildIndex["Sound"].GetChild(0);

        UIEventListener.Get(ChildIndex["Music"].gameObject).onClick = OnClickMusic;
        UIEventListener.Get(ChildIndex["Sound"].gameObject).onClick = OnClickSound;
        UIEventListener.Get(ChildIndex["Continue"].gameObject).onClick = OnClickContinue;
        UIEventListener.Get(ChildIndex["Home"].gameObject).onClick = OnClickHome;
        UIEventListener.Get(ChildIndex["ReStart"].gameObject).onClick = OnClickReStart;
    }

    public override void RefleshInterface()
    {
        Platform.ShowFeatureView();

        //静音修改需要刷新背景
        int MusicInvert = UIPermanentData.musicOn == 1 ? UIPermanentData.musicOn - 1 : UIPermanentData.musicOn + 1;
        int SoundInvert = UIPermanentData.soundOn == 1 ? UIPermanentData.soundOn - 1 : UIPermanentData.soundOn + 1;
        // MusicInvert and SoundInvert turn an on flag of 1 into scale 0 and a flag of 0 into scale
        // 1, so a back sprite is visible only while its channel is off.
        MusicBackSprite.localScale = new Vector3(MusicInvert, MusicInvert, 1);
        SoundBackSprite.localScale = new Vector3(SoundInvert, SoundInvert, 1);
        
        // On a bad phone both back sprites stay visible, and OnClickMusic and OnClickSound ignore
        // clicks there.
        if (PhoneEnvironment.IsPhoneBad)
        {
            MusicBackSprite.localScale = Vector3.one;
            SoundBackSprite.localScale = Vector3.one;
        }

        // Clearing the flag each time the panel is shown lets UpdataInterface freeze time again.
        IsSetTimeScale = false;

        CurrentLevelLabel.text = UIData.TheLevel.ToString();

        Platform.FlurryLogEventMap("level", "pause", "level-" + UIData.TheLevel);

        GamePermanentData.StorePermanentData();
    }

    public override void UpdataInterface()
    {
        if (!IsSetTimeScale)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }

    }


    public override void ClickResponse()
    {

    }

    void OnClickMusic(GameObject Obj)
    {
        if (PhoneEnvironment.IsPhoneBad)
        {
            return;
        }

        // Keeps the same mapping as RefleshInterface: turning music off shows the back sprite, and
        // turning it on hides it.
        if (UIPermanentData.musicOn == 1)
        {
            MusicBackSprite.localScale = Vector3.one;
            UIPermanentData.musicOn = 0;
        }
        else
        {
            MusicBackSprite.localScale = Vector3.zero;
            UIPermanentData.musicOn = 1;
        }
        UIData.uiSoundPlayIndex = 1;
    }

    void OnClickSound(GameObject Obj)
    {
        if (PhoneEnvironment.IsPhoneBad)
        {
            return;
        }

        if (UIPermanentData.soundOn == 1)
        {
            SoundBackSprite.localScale = Vector3.one;
            UIPermanentData.soundOn = 0;
        }
        else
        {
            SoundBackSprite.localScale = Vector3.zero;
            UIPermanentData.soundOn = 1;
        }
        UIData.uiSoundPlayIndex = 1;
    }

    void OnClickContinue(GameObject Obj)
    {
        this.SkipType = PanelSkip.ParentPanel;

        UIData.TheGamePause = false;

        // Time resumes at once, and setting IsSetTimeScale stops the next UpdataInterface from
        // freezing it again.
        Time.timeScale = 1.0f;

        IsSetTimeScale = true;

        UIData.uiSoundPlayIndex = 1;
    }

    void OnClickReStart(GameObject Obj)
    {
        Time.timeScale = 1.0f;
        UIData.TheGamePause = false;
        // TheGameRestart is true only while the observers are notified, so they can read it during
        // the call; it is cleared right after.
        UIData.TheGameRestart = true;

        Restart.NotifyObserver();

        UIData.TheGameRestart = false;
        SkipType = PanelSkip.ParentPanel;

        IsSetTimeScale = true;

        UIData.uiSoundPlayIndex = 1;
    }

    void OnClickHome(GameObject Obj)
    {
        Time.timeScale = 1.0f;

        UIData.TheGamePause = false;
        // Observers are dropped before the scene load so none of them outlives the level.
        ResetObserver.DeleteAllDelegates();
        UIData.TheSceneName = "StartScene";
        Application.LoadLevel("MidScene");

        IsSetTimeScale = true;

        UIManager.StartPanelType = 3;
        UIData.uiSoundPlayIndex = 1;
    }

    /// <summary>
    /// Lazily creates the single instance on first call and returns that same object on every later
    /// call.
    /// </summary>
    public static UIPanelBase GetSignalObject()
    {
        if (StaticObject == null)
        {
            StaticObject = new UIPause();
        }

        return StaticObject;
    }
}
