/*
 * Singleton limited offer panel shaped like UIDailyGift but with its own state: per-level
 * giftClick and giftClickBuy flags, buyedFirstGift to close, pay type 12 and Billing(1).
 */
using UnityEngine;

public class UILimitedTimeGift : UIPanelBase
{
	private UILabel LeftTimeLabel;

	private UILimitedTimeGift()
	{
		SetDefaultAnimation();
	}

	private static UILimitedTimeGift StaticObject = null;

	public override void InitInterface(Transform Panel)
	{
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);
		LeftTimeLabel = ChildIndex["LeftTime"].GetComponent<UILabel>();

		UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickBack;
		UIEventListener.Get(ChildIndex["Buy"].gameObject).onClick = OnClickBuy;
	}

	public override void RefleshInterface()
	{
		Platform.HideFeatureView();
		// Logs the show event only the first time for each unlockMaxLevel, stored at index
		// unlockMaxLevel - 1.
		if (UIPermanentData.giftClick[UIPermanentData.unlockMaxLevel - 1] == 0)
		{
			Platform.FlurryLogEventMap("LTO", "LTO-2day_show", "level-" + UIPermanentData.unlockMaxLevel);
			UIPermanentData.giftClick[UIPermanentData.unlockMaxLevel - 1] = 1;
		}
	}
	public override void UpdataInterface()
	{

	}

	public override void ClickResponse()
	{
		// Runs on each input check: the back key, no network or a bought gift each take the back
		// path; otherwise the countdown text is copied again.
		if ((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			|| !Platform.CheckNetworkAccess()
			||UIPermanentData.buyedFirstGift == 1)
		{
			OnClickBack(null);
			return;
		}
		LeftTimeLabel.text = UIData.giftLeftTime;
	}

	private void OnClickBack(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
	}

	private void OnClickBuy(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 1;
		MiroLio.PayType = 12;
		// Pay type is set before the one-time buy log and the save, so both MiroLio and the stored
		// data hold 12 when Billing runs.
		UIPermanentData.payType = 12;

		if (UIPermanentData.giftClickBuy[UIPermanentData.unlockMaxLevel - 1] == 0)
		{
			Platform.FlurryLogEventMap("LTO", "LTO-2day_buy", "level-" + UIPermanentData.unlockMaxLevel);
			UIPermanentData.giftClickBuy[UIPermanentData.unlockMaxLevel - 1] = 1;
		}
		GamePermanentData.StorePermanentData();
		Platform.Billing(1);
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UILimitedTimeGift();
		}
		return StaticObject;
	}
}
