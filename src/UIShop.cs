/*
 * Singleton shop panel that sells with either gold (CostType 0) or diamonds (CostType 1). Each
 * refresh applies UIData.shopType to the tab markers, logs a once-per-level event and redraws both
 * counts. UpdataInterface then redraws a count only when the stored value has changed. Each of the
 * six price buttons passes an index from 0 to 5 to Pay, which turns it into a pay type, starts
 * billing and saves.
 */
using UnityEngine;
using DG.Tweening;

public class UIShop : UIPanelBase
{
	private Transform Diamond;
	private Transform Gold;
	private UILabel PowerChunkNumber;
	private UILabel GoldCoinNumber;
	/// <summary>
	/// Last values written to the labels, compared against UIPermanentData to spot changes.
	/// </summary>
	private int CurrentCoinNumber;
	private int CurrentPowerChunkNumber;
	/// <summary>
	/// 0 selects gold and 1 diamonds; Pay and the tab clicks read it.
	/// </summary>
	private int CostType;

	private UIShop()
	{
		SetDefaultAnimation();
	}

	private static UIShop StaticObject = null;

	public override void InitInterface(Transform Panel)
	{
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);
		Diamond = ChildIndex["Diamond"];
		Gold = ChildIndex["Gold"];

		PowerChunkNumber = ChildIndex["PowerChunkNumber"].GetComponent<UILabel>();
		GoldCoinNumber = ChildIndex["GoldCoinNumber"].GetComponent<UILabel>();

		UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickPreviousUI;
		UIEventListener.Get(Diamond.gameObject).onClick = OnClickDiamond;
		UIEventListener.Get(Gold.gameObject).onClick = OnClickGold;
		UIEventListener.Get(ChildIndex["Dollar1.99"].gameObject).onClick = OnClickDollar1_99;
		UIEventListener.Get(ChildIndex["Dollar4.99"].gameObject).onClick = OnClickDollar4_99;
		UIEventListener.Get(ChildIndex["Dollar9.99"].gameObject).onClick = OnClickDollar9_99;
		UIEventListener.Get(ChildIndex["Dollar19.99"].gameObject).onClick = OnClickDollar19_99;
		UIEventListener.Get(ChildIndex["Dollar49.99"].gameObject).onClick = OnClickDollar49_99;
		UIEventListener.Get(ChildIndex["Dollar99.99"].gameObject).onClick = OnClickDollar99_99;
	}

	public override void RefleshInterface()
	{
		SetShopType();
		RefleshCoin();
		RefleshPowerChunk();
		Platform.HideFeatureView();
		Platform.HideFullScreenSmall();
	}

	public override void ClickResponse()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			OnClickPreviousUI(null);
		}
	}

	public override void UpdataInterface()
	{
		// Only a changed total is rewritten, so an unchanged label is left alone between calls.
		if (CurrentCoinNumber != UIPermanentData.playerGoldCoins)
		{
			RefleshCoin();
		}
		if (CurrentPowerChunkNumber != UIPermanentData.playerPowerChunk)
		{
			RefleshPowerChunk();
		}

	}

	private void RefleshCoin()
	{
		CurrentCoinNumber = UIPermanentData.playerGoldCoins;
		GoldCoinNumber.text = CurrentCoinNumber.ToString();
	}
	private void RefleshPowerChunk()
	{
		CurrentPowerChunkNumber = UIPermanentData.playerPowerChunk;
		PowerChunkNumber.text = CurrentPowerChunkNumber.ToString();
	}

	private void OnClickGold(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		// The sound index is set even when the tab is already selected and nothing else changes.
		if (CostType == 0)
		{
			return;
		}
		CostType = 0;
		Diamond.GetChild(0).localScale = Vector3.zero;
		Gold.GetChild(0).localScale = Vector3.one;
	}

	private void OnClickDiamond(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		if (CostType == 1)
		{
			return;
		}
		CostType = 1;
		Diamond.GetChild(0).localScale = Vector3.one;
		Gold.GetChild(0).localScale = Vector3.zero;
	}

	private void OnClickPreviousUI(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.PreviousPanel;
	}

	private void OnClickDollar1_99(GameObject Obj)
	{
		Pay(0);
	}
	private void OnClickDollar4_99(GameObject Obj)
	{
		Pay(1);
	}
	private void OnClickDollar9_99(GameObject Obj)
	{
		Pay(2);
	}
	private void OnClickDollar19_99(GameObject Obj)
	{
		Pay(3);
	}
	private void OnClickDollar49_99(GameObject Obj)
	{
		Pay(4);
	}
	private void OnClickDollar99_99(GameObject Obj)
	{
		Pay(5);
	}

	/// <summary>
	/// Gold ids run from 0 to 5 and diamond ids from 6 to 11, so in diamond mode the 4.99 button's
	/// PayId 1 becomes 7. The log label still indexes MoneyType by the unshifted PayId.
	/// </summary>
	private void Pay(int PayId)
	{
		UIData.uiSoundPlayIndex = 3;
		if (CostType == 0)
		{
			MiroLio.PayType = PayId;
			UIPermanentData.payType = PayId;
			Platform.Billing(PayId);

			Platform.FlurryLogEventMap("store", "coinsBuy-touch", MiroLio.MoneyType[PayId]);
		}
		else
		{
			MiroLio.PayType = PayId + 6;
			UIPermanentData.payType = PayId + 6;
			Platform.Billing(PayId + 6);

			Platform.FlurryLogEventMap("store", "diamond-touch", MiroLio.MoneyType[PayId]);
		}
		// Saved after billing is started, in both modes.
		GamePermanentData.StorePermanentData();
	}

	private void SetShopType()
	{
		if (UIData.shopType == 0)
		{
			Diamond.GetChild(0).localScale = Vector3.zero;
			Gold.GetChild(0).localScale = Vector3.one;
			CostType = 0;
			// Logged once per level (index unlockMaxLevel - 1). On the gold path two events go out
			// together, the second a diamond event labelled with the level and total.
			if (UIPermanentData.clickCoin[UIPermanentData.unlockMaxLevel - 1] == 0)
			{
				Platform.FlurryLogEventMap("store", "coinsBuy-touch-lv", "level-" + UIPermanentData.unlockMaxLevel);

				Platform.FlurryLogEventMap("store", "diamond-touchFromRevive", UIPermanentData.unlockMaxLevel + "-total");
				UIPermanentData.clickCoin[UIPermanentData.unlockMaxLevel - 1] = 1;
			}
		}
		else
		{
			Diamond.GetChild(0).localScale = Vector3.one;
			Gold.GetChild(0).localScale = Vector3.zero;
			CostType = 1;
			if (UIPermanentData.clickDiamond[UIPermanentData.unlockMaxLevel - 1] == 0)
			{
				Platform.FlurryLogEventMap("store", "diamond-touch-lv", "level-" + UIPermanentData.unlockMaxLevel);
				UIPermanentData.clickDiamond[UIPermanentData.unlockMaxLevel - 1] = 1;
			}
		}
		// shopType is used up: after the reset to 0, a later open shows gold unless it is set to 1
		// again first.
		UIData.shopType = 0;
	}

	/// <summary>
	/// Typed as UIShop; UICoinTip passes the result to ChangeInterface.
	/// </summary>
	public static UIShop GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIShop();
		}
		return StaticObject;
	}
}
