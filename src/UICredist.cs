/*
 * Lazily created singleton panel whose one action is going back: the GoBack button, or Escape on
 * Android, sets sound 4 and a ParentPanel skip.
 */
using UnityEngine;

public class UICredist : UIPanelBase
{
	private UICredist()
	{
		SetDefaultAnimation();
	}

	private static UICredist StaticObject = null;
	public override void InitInterface(Transform Panel)
	{
		// Returns once ThisPanel is set, so the listener is attached a single time.
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);

		UIEventListener.Get(ChildIndex["GoBack"].gameObject).onClick = OnClickBack;
	}
	public override void RefleshInterface()
	{

	}
	public override void UpdataInterface()
	{
		
	}
	public override void ClickResponse()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			OnClickBack(null);
		}
	}

	private void OnClickBack(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UICredist();
		}
		return StaticObject;
	}
}
