/*
 * Singleton tip panel that copies UIData.messageForJump into its Tips label on each refresh. It
 * closes with a ParentPanel skip from the Back button or the Android Escape key.
 */
using UnityEngine;

public class UICupTip : UIPanelBase
{
	private UILabel TipLabel;

	private UICupTip()
	{
		SetDefaultAnimation();
	}

	private static UICupTip StaticObject = null;
	public override void InitInterface(Transform Panel)
	{
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);

		TipLabel = ChildIndex["Tips"].GetComponent<UILabel>();
		UIEventListener.Get(ChildIndex["Back"].gameObject).onClick = OnClickBack;
	}
	public override void RefleshInterface()
	{
		// The message is read on every refresh, so the label shows whatever was set before the
		// panel was shown.
		TipLabel.text = UIData.messageForJump;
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
			StaticObject = new UICupTip();
		}
		return StaticObject;
	}

}
