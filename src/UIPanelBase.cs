/*
 * Base for menu panels that describe navigation instead of performing it. A panel's handlers call
 * ChangeInterface and set SkipType, and outside code then reads GetNextPanelObject,
 * GetNextPanelName and GetSkipType. Each getter clears its value, so each request is handed over
 * once. CommonInit binds the panel transform and shared data stores and indexes direct children by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UIPanelBase {
    protected UIPanelBase NextPanelObject;

    protected string NextPanelName;

    /// <summary>
    /// Keys are child object names, and subclasses look buttons up by those names.
    /// </summary>
    protected Dictionary<string, Transform> ChildIndex;

    protected Transform ThisPanel;

    protected GameTemporaryData UIData;
    protected GamePermanentData UIPermanentData;

    protected AnimationBase StartAnimation;
    protected AnimationBase EndAnimation;
    protected UISkipBase SkipType;

    public abstract void InitInterface(Transform Panel);

    public abstract void RefleshInterface();

    public abstract void UpdataInterface();

    public abstract void ClickResponse();

    protected UIPanelBase() { }

    public UIPanelBase GetNextPanelObject() {
        // Read-and-clear: a second call before another ChangeInterface returns null.
        UIPanelBase NextPanel = NextPanelObject;

        NextPanelObject = null;

        return NextPanel;
    }

    public string GetNextPanelName() {
        string NextPanel = NextPanelName;

        NextPanelName = null;

        return NextPanel;
    }

    public UISkipBase GetSkipType() {
        UISkipBase Type = SkipType;
        // Resetting to NoneSkip means a navigation request is reported only once.
        SkipType = PanelSkip.NoneSkip;
        return Type;
    }

    protected void ChangeInterface(UIPanelBase NextPanelObject, string NextPanelName) {
        this.NextPanelName = NextPanelName;
        this.NextPanelObject = NextPanelObject;
    }

    public AnimationBase GetStartAnimation() {
        return StartAnimation;
    }


    public AnimationBase GetEndAnimation() {
        return EndAnimation;
    }

    protected void CommonInit(Transform Panel) {
        ThisPanel = Panel;
        UIData = GameTemporaryData.GetGameDataObject();
        UIPermanentData = GamePermanentData.GetGameDataObject();
        ChildIndex = new Dictionary<string, Transform>();
        // Only direct children are indexed. Two children with the same name make Dictionary.Add
        // throw, leaving the index partly built.
        for (int i = 0; i < ThisPanel.GetChildCount(); i++) {
            ChildIndex.Add(ThisPanel.GetChild(i).name, ThisPanel.GetChild(i));
        }
    }

    protected void SetStartAnimation(AnimationBase StartAnimation) {
        this.StartAnimation = StartAnimation;
    }

    protected void SetEndAnimation(AnimationBase EndAnimation) {
        this.EndAnimation = EndAnimation;
    }

    /// <summary>
    /// Used by subclass constructors, so every panel has both animations before it is first shown.
    /// </summary>
    protected void SetDefaultAnimation() {
        SetEndAnimation(DefaultEndAnimation.GetStaticObject());
        SetStartAnimation(DefaultStartAnimation.GetStaticObject());
    }
}
