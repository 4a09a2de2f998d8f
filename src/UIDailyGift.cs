/*
 * Singleton offer panel. Each refresh hides the feature view and logs a show event once per
 * unlocked level. ClickResponse keeps the countdown label current or closes the panel, and Buy
 * records pay type 13, saves and starts billing.
 */
using UnityEngine;

public class UIDailyGift : UIPanelBase
{
	private UILabel LeftTimeLabel;

	private UIDailyGift()
	{
		SetDefaultAnimation();
	}

	private static UIDailyGift StaticObject = null;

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
		// dailyGiftClick is indexed by unlockMaxLevel - 1 and flipped to 1, so the show event goes
		// out once per level; unlockMaxLevel must be at least 1.
		if (UIPermanentData.dailyGiftClick[UIPermanentData.unlockMaxLevel - 1] == 0)
		{
			Platform.FlurryLogEventMap("LTO", "LTO-everyday_show", "level-" + UIPermanentData.unlockMaxLevel);
			UIPermanentData.dailyGiftClick[UIPermanentData.unlockMaxLevel - 1] = 1;
		}
	}
	public override void UpdataInterface()
	{
		
	}

	public override void ClickResponse()
	{
		// Called repeatedly: the back key, lost network or an already bought gift each close the
		// panel instead of updating the time.
		if ((Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
			|| !Platform.CheckNetworkAccess()
			|| UIPermanentData.buyedDailyGift == 1)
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
		if (UIPermanentData.dailyGiftBuy[UIPermanentData.unlockMaxLevel - 1] == 0)
		{
			Platform.FlurryLogEventMap("LTO", "LTO-everyday_buy", "level-" + UIPermanentData.unlockMaxLevel);
			UIPermanentData.dailyGiftBuy[UIPermanentData.unlockMaxLevel - 1] = 1;
		}
		UIData.uiSoundPlayIndex = 1;
		MiroLio.PayType = 13;
		UIPermanentData.payType = 13;
		// Saved before billing starts, so the stored pay type is already 13.
		GamePermanentData.StorePermanentData();
		Platform.Billing(0);
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIDailyGift();
		}
		return StaticObject;
	}
}
