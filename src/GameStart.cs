using UnityEngine;
using System;

/// <summary>
/// The game's start: loads the saved data before the start scene's scripts read it. Sits on the
/// StartScene's first root object so that its Awake runs first; it works once per process, as the
/// StartScene is loaded again on each return home.
/// </summary>
public class GameStart : MonoBehaviour {
	public static bool IsStarted;	// a new process starts with false

	void Awake() {
		if (IsStarted)
			return;
		IsStarted = true;
		GamePermanentData.GetPermanentData();
		GamePermanentData Data = GamePermanentData.GetGameDataObject();
		DateTime Now = DateTime.Now;
		// Saved data always has level 1 unlocked, so 0 means the first launch.
		if (Data.unlockMaxLevel == 0) {
			Data.carsUnLock[0] = 1;
			Data.carIndex = 1;
			Data.levelLock[0] = 1;
			Data.unlockMaxLevel = 1;
			Data.musicOn = 1;
			Data.soundOn = 1;
			Data.notification = 1;
			Data.newGoldCup = -1;
			Data.payType = -1;
			for (int i = 0; i < 3; i++) {
				Data.missionQueue[i] = i;
				Data.missionState[i] = 1;
			}
			// Day 1 of the sign-in is claimable today: the last sign-in is dated the day before on
			// the sign-in's clock (server seconds since 1970, converted as UISevenReward does).
			Data.signInTimes = 1;
			long Seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			SetTime(Data.lastSignInTime, new DateTime(Seconds * 10000000).AddTicks(new DateTime(1970, 1, 1).Ticks).AddDays(-1));
			SetTime(Data.firstSignInTime, Now);
		}
		// The first launch of a day starts that day's offer.
		int[] Daily = Data.dailyFirstSignInTime;
		if (Daily[0] != Now.Year || Daily[1] != Now.Month || Daily[2] != Now.Day) {
			SetTime(Daily, Now);
			Data.buyedDailyGift = 0;
			Data.signInDays++;
		}
		GamePermanentData.StorePermanentData();
	}

	// year, month, day, hour, minute, second, as the game keeps its times
	static void SetTime(int[] Time, DateTime Date) {
		Time[0] = Date.Year;
		Time[1] = Date.Month;
		Time[2] = Date.Day;
		Time[3] = Date.Hour;
		Time[4] = Date.Minute;
		Time[5] = Date.Second;
	}
}
