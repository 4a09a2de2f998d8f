/*
 * Lazily created singleton tip panel that shows UIData.messageForJump and offers Yes or No. Yes
 * sets sound 1, marks the shop jump and opens the shop through ChangeInterface with a NextPanel
 * skip. No, or the Android back key read as Escape, sets a ParentPanel skip and resets the shop
 * type to 0.
 */
using UnityEngine;

public class UICoinTip : UIPanelBase
{
	private UILabel TipLabel;

	private UICoinTip()
	{
		SetDefaultAnimation();
	}

	private static UICoinTip StaticObject = null;

	public override void InitInterface(Transform Panel)
	{
		// Later calls return here, so the label lookup and click wiring run once per instance.
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);

		TipLabel = ChildIndex["Tips"].GetComponent<UILabel>();

		UIEventListener.Get(ChildIndex["Yes"].gameObject).onClick = OnClickYes;
		UIEventListener.Get(ChildIndex["No"].gameObject).onClick = OnClickNo;
	}

	public override void RefleshInterface()
	{
		TipLabel.text = UIData.messageForJump;

	}

	public override void UpdataInterface()
	{

	}

	public override void ClickResponse()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			OnClickNo(null);
		}
	}

	private void OnClickYes(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 1;
		UIData.isJumpToShopUI = true;
		SkipType = PanelSkip.NextPanel;
		ChangeInterface(UIShop.GetSignalObject(), "UIShop");
	}

	private void OnClickNo(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
		UIData.shopType = 0;
	}

	public static UICoinTip GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UICoinTip();
		}
		return StaticObject;
	}

}
