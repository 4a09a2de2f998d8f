/*
 * Singleton rating prompt using scale start and end animations. Both Yes and No leave with a
 * ParentPanel skip, and Yes also calls Platform.Rating.
 */
using UnityEngine;

public class UIFiveStars : UIPanelBase
{

	private UIFiveStars()
	{
		StartAnimation = ScaleStartAnimation.GetStaticObject();
		EndAnimation = ScaleEndAnimation.GetStaticObject();
	}

	private static UIFiveStars StaticObject = null;
	public override void InitInterface(Transform Panel)
	{
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);
		// Starts at zero scale, set once here since the rest of InitInterface only runs on the
		// first call.
		ThisPanel.localScale = Vector3.zero;
		UIEventListener.Get(ChildIndex["No"].gameObject).onClick = OnClickBack;
		UIEventListener.Get(ChildIndex["Yes"].gameObject).onClick = OnClickYes;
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
	private void OnClickYes(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 1;
		// The skip is set before Rating is called, with sound 1 rather than the back sound 4.
		SkipType = PanelSkip.ParentPanel;
		Platform.Rating();
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIFiveStars();
		}
		return StaticObject;
	}

}
