/*
 * Seven-day sign-in reward panel, kept as a lazily created singleton. InitInterface compares
 * today's server date with the stored last sign-in date and marks each day claimed, claimable or
 * locked from UIPermanentData.signInTimes, which counts from 1 and reaches 8 after day seven. A
 * day click pays out only when EnableClickReward agrees; GetReward then advances signInTimes,
 * stores the current server time and saves.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class UISevenReward : UIPanelBase
{
	private UISevenReward()
	{
		StartAnimation = ScaleStartAnimation.GetStaticObject();
		EndAnimation = ScaleEndAnimation.GetStaticObject();
	}

	private static UISevenReward StaticObject = null;

	/// <summary>
	/// Whole days since the last sign-in, taken from GetSpaceTime on each InitInterface.
	/// </summary>
	private int SpaceTime;
	private UILabel NetWorkLabel;
	private Transform[] Days = new Transform[7];
	private UISprite[] DaySprite = new UISprite[7];
	private UIButtonScale[] DayScale = new UIButtonScale[7];

	/// <summary>
	/// Set on refresh and cleared on back, so a second back before the next refresh does nothing.
	/// </summary>
	private bool IsInThisPanel;

	public override void InitInterface(Transform Panel)
	{
		// The panel's children and buttons are wired on the first open only; the day states below
		// are worked out on every open, as a new day or a finished cycle may have come since.
		if (ThisPanel == null)
		{
			CommonInit(Panel);
			for (int i = 1; i <= 7; i++)
			{
				Days[i - 1] = ChildIndex["Day" + i];
				DaySprite[i - 1] = Days[i - 1].GetComponent<UISprite>();
				DayScale[i - 1] = Days[i - 1].GetComponent<UIButtonScale>();
			}
			NetWorkLabel = ChildIndex["NetworkTip"].GetComponent<UILabel>();
			UIEventListener.Get(ChildIndex["PreviousUI"].gameObject).onClick = OnClickBack;
			UIEventListener.Get(Days[0].gameObject).onClick = OnClickDay1;
			UIEventListener.Get(Days[1].gameObject).onClick = OnClickDay2;
			UIEventListener.Get(Days[2].gameObject).onClick = OnClickDay3;
			UIEventListener.Get(Days[3].gameObject).onClick = OnClickDay4;
			UIEventListener.Get(Days[4].gameObject).onClick = OnClickDay5;
			UIEventListener.Get(Days[5].gameObject).onClick = OnClickDay6;
			UIEventListener.Get(Days[6].gameObject).onClick = OnClickDay7;
		}


		SpaceTime = GetSpaceTime();
		// A finished cycle restarts only once a new day has come: signInTimes 8 with SpaceTime 1
		// becomes 1, which makes day 1 claimable below.
		if (UIPermanentData.signInTimes == 8 && SpaceTime >= 1)
		{
			UIPermanentData.signInTimes = 1;
		}

		// Example: signInTimes 3 and SpaceTime 1 give days 1 and 2 claimed, day 3 claimable and
		// days 4 to 7 dimmed; with SpaceTime 0, day 3 is dimmed too.
		for (int i = 1; i <= 7; i++)
		{
			if (i < UIPermanentData.signInTimes)
			{
				SetGetedRewardTips(ChildIndex["Day" + i]);
				DayScale[i - 1].enabled = false;
				DaySprite[i - 1].color = new Color(255, 255, 255);
			}
			else if (i == UIPermanentData.signInTimes && SpaceTime >= 1)
			{
				SetEnableGetRewardTips(ChildIndex["Day" + UIPermanentData.signInTimes]);
				DayScale[i - 1].enabled = true;
				DaySprite[i - 1].color = new Color(255, 255, 255);
			}
			else
			{
				DayScale[i - 1].enabled = false;
				DaySprite[i - 1].color = new Color(0, 0, 0);
			}
		}
	}

	public override void RefleshInterface()
	{
		ThisPanel.localScale = Vector3.zero;
		// dailyFirstOpen gates the view log; it is set to 1 here and not cleared in this class.
		if (UIPermanentData.signInDays <= 7 && UIPermanentData.dailyFirstOpen == 0)
		{
			UIPermanentData.dailyFirstOpen = 1;
			Platform.FlurryLogEventMap("view", "daily_bonus", "day-" + UIPermanentData.signInDays);
		}
		if (!Platform.CheckNetworkAccess())
		{
			NetWorkLabel.text = "connet network to get the daily bonus.";
		}
		else
		{
			NetWorkLabel.text = string.Empty;
		}
		IsInThisPanel = true;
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
		if (!IsInThisPanel)
		{
			return;
		}

		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
		IsInThisPanel = false;
	}
	private void OnClickDay1(GameObject Obj)
	{
		// Each day handler gives its fixed reward only when its number equals signInTimes; clicks
		// on other days do nothing.
		if (EnableClickReward(1))
		{
			UIData.uiSoundPlayIndex = 1;
			UIPermanentData.fuelBottles++;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay2(GameObject Obj)
	{
		if (EnableClickReward(2))
		{
			UIData.uiSoundPlayIndex = 10;
			UIPermanentData.playerPowerChunk += 15;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay3(GameObject Obj)
	{
		if (EnableClickReward(3))
		{
			UIData.uiSoundPlayIndex = 1;
			UIPermanentData.magTimes++;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay4(GameObject Obj)
	{
		if (EnableClickReward(4))
		{
			UIData.uiSoundPlayIndex = 1;
			UIPermanentData.fuelBottles += 2;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay5(GameObject Obj)
	{
		if (EnableClickReward(5))
		{
			UIData.uiSoundPlayIndex = 10;
			UIPermanentData.playerGoldCoins += 500;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay6(GameObject Obj)
	{
		if (EnableClickReward(6))
		{
			UIData.uiSoundPlayIndex = 10;
			UIPermanentData.playerPowerChunk += 25;
			GetReward(Obj.transform);
		}
	}
	private void OnClickDay7(GameObject Obj)
	{
		if (EnableClickReward(7))
		{
			UIData.uiSoundPlayIndex = 1;
			UIPermanentData.magTimes++;
			GetReward(Obj.transform);
		}
	}

	private bool EnableClickReward(int Day)
	{
		// Rechecked on each click, so after GetReward stores today's date the span drops to 0 and
		// a second claim on the same day is refused.
		if (GetSpaceTime() >= 1 && UIPermanentData.signInTimes == Day && Platform.CheckNetworkAccess())
		{
			return true;
		}
		return false;
	}

	private void GetReward(Transform Target)
	{
		SetGetedRewardTips(Target);
		DayScale[UIPermanentData.signInTimes - 1].enabled = false;
		UIPermanentData.signInTimes++;
		// Only reached after EnableClickReward saw network access, so the server time is read
		// after an online check.
		StoreCurrentTime();
		GamePermanentData.StorePermanentData();
	}

	/// <summary>
	/// Child 0 is shown for a claimable day and child 1 for a claimed one; each helper hides the
	/// other with zero scale.
	/// </summary>
	private void SetGetedRewardTips(Transform Target)
	{
		Target.GetChild(0).localScale = Vector3.zero;
		Target.GetChild(1).localScale = Vector3.one;
	}
	private void SetEnableGetRewardTips(Transform Target)
	{
		Target.GetChild(0).localScale = Vector3.one;
		Target.GetChild(1).localScale = Vector3.zero;
	}

	private int GetSpaceTime()
	{
		int[] LastSignInDate = UIPermanentData.lastSignInTime;
		// Only year, month and day are used, so the stored hour, minute and second do not affect
		// the span.
		DateTime LastTime = new DateTime(LastSignInDate[0], LastSignInDate[1], LastSignInDate[2], 0, 0, 0);
		long ServerTime = 0;
		// Without network ServerTime stays 0 and the date below becomes the epoch day, giving a
		// span below 1 for any later stored date.
		if (Platform.CheckNetworkAccess())
		{
			ServerTime = Platform.GetServerTime();
		}

		// Seconds to ticks: one second is 10,000,000 ticks; adding the ticks of 1970-01-01 moves the
		// count from year 1 to the Unix epoch.
		DateTime NowDate = new DateTime(ServerTime * 10000000);
		NowDate = NowDate.AddTicks(new DateTime(1970, 1, 1).Ticks);
		// Truncating to midnight counts calendar days: a sign-in late one evening and an open just
		// after the next midnight are 1 day apart.
		NowDate = new DateTime(NowDate.Year, NowDate.Month, NowDate.Day, 0, 0, 0);
		TimeSpan DateSpace = NowDate.Subtract(LastTime);

		return (int)DateSpace.TotalDays;
	}

	private void StoreCurrentTime()
	{
		DateTime NowDate = new DateTime(Platform.GetServerTime() * 10000000);
		NowDate = NowDate.AddTicks(new DateTime(1970, 1, 1).Ticks);
		UIPermanentData.lastSignInTime[0] = NowDate.Year;
		UIPermanentData.lastSignInTime[1] = NowDate.Month;
		UIPermanentData.lastSignInTime[2] = NowDate.Day;
		UIPermanentData.lastSignInTime[3] = NowDate.Hour;
		UIPermanentData.lastSignInTime[4] = NowDate.Minute;
		UIPermanentData.lastSignInTime[5] = NowDate.Second;
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UISevenReward();
		}
		return StaticObject;
	}
}
