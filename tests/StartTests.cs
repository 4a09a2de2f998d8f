/*
 * Checks what a fresh launch writes into GamePermanentData, how Platform creates itself on demand,
 * and that saved data survives being stored and reloaded in a new process. It also checks the
 * daily offer window and the day-one sign-in reward. Relaunch and NewProcess on the same folder
 * stand for restarting the app, so each check compares values before and after.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchGetsTheDefaultsAndShowsTheMainMenu()
	{
		Game.Launch();
		GamePermanentData saved = Game.Saved;
		Assert.Equal(1, saved.carsUnLock[0]);
		Assert.Equal(1, saved.carIndex);
		Assert.Equal(1, saved.levelLock[0]);
		Assert.Equal(1, saved.unlockMaxLevel);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { saved.musicOn, saved.soundOn, saved.notification });
		Assert.Equal(-1, saved.newGoldCup);
		Assert.Equal(-1, saved.payType);
		Assert.Equal(new[] { 0, 1, 2 }, saved.missionQueue[..3]);
		// Element 2 holds the day of the month, compared with today's.
		Assert.Equal(DateTime.Now.Day, saved.firstSignInTime[2]);
		Assert.Equal(1, Game.Ride.TheCarIndex);
		Assert.Equal(0.25f, Host.Find("Arm").GetComponent<Renderer>().lightmapTilingOffset.z);
		Assert.NotNull(Host.Find("UIMainMenu/Coins"));
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Host.Find("UIMainMenu/Gifts/Time").GetComponent<UILabel>().text);
	}

	// Read with none in the scene, Platform makes its own, which asks the device for billing once.
	[Fact]
	public void PlatformMadeOnDemandCreatesBillingOnce()
	{
		// No launch comes first, so no scene object exists and reading Instance has to create one.
		Game.NewProcess(Game.NewSaveFolder());
		Assert.NotNull(Platform.Instance);
		Assert.Single(AndroidDevice.Calls, call => call == "internalCreateBilling");
	}

	/// <summary>
	/// The same array serves Dump and the fill loop, so both walk the properties in one order.
	/// </summary>
	static readonly PropertyInfo[] Fields = typeof(GamePermanentData).GetProperties(BindingFlags.Public | BindingFlags.Instance);

	static string Dump()
	{
		// Arrays are joined element by element, so contents are compared rather than references.
		return string.Join("\n", Fields.Select(p => p.Name + "=" + (p.GetValue(Game.Saved) is int[] a ? string.Join(",", a) : p.GetValue(Game.Saved))));
	}

	[Fact]
	public void SavedDataSurvivesARestart()
	{
		string folder = Game.Launch();
		string launched = Dump();
		Game.Relaunch(folder);
		Assert.Equal(launched, Dump());

		// Every field and array element, each with its own value, stored and loaded back.
		for (int p = 0; p < Fields.Length; p++)
		{
			// Every slot gets its own value: element 0 of property 2 gets 201, and a scalar at
			// property 0 gets 7.
			if (Fields[p].GetValue(Game.Saved) is int[] array)
				for (int i = 0; i < array.Length; i++) array[i] = p * 100 + i + 1;
			else
				Fields[p].SetValue(Game.Saved, p + 7);
		}
		string stored = Dump();
		// Store, start a new process on the same folder, then load explicitly before comparing.
		GamePermanentData.StorePermanentData();
		Game.NewProcess(folder);
		GamePermanentData.GetPermanentData();
		Assert.Equal(stored, Dump());
	}

	// The daily offer starts on a day's first start only; a second start that day keeps it going.
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void TheDailyOfferStartsOnADaysFirstStart(int daysAgo)
	{
		string folder = Game.Launch();
		int[] daily = Game.Saved.dailyFirstSignInTime;
		// Moves the saved six-part timestamp (year to second) back daysAgo days.
		DateTime start = new DateTime(daily[0], daily[1], daily[2], daily[3], daily[4], daily[5]).AddDays(-daysAgo);
		int[] started = { start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second };
		started.CopyTo(daily, 0);
		// Both flags are set to 1, so a reset to 0 is visible.
		Game.Saved.buyedFirstGift = 1;
		Game.Saved.buyedDailyGift = 1;
		GamePermanentData.StorePermanentData();

		Game.Relaunch(folder);
		daily = Game.Saved.dailyFirstSignInTime;
		if (daysAgo == 0)
		{
			Assert.Equal(started, daily);
			Assert.Equal(1, Game.Saved.buyedDailyGift);
			Assert.Null(Host.Find("UIMainMenu/Gifts"));
		}
		else
		{
			Assert.Equal(DateTime.Now.Date, new DateTime(daily[0], daily[1], daily[2]));
			Assert.Equal(0, Game.Saved.buyedDailyGift);
			// The countdown may already read 00:59 if a second passed.
			Assert.Matches(@"^(00:59|01:00):", Host.Find("UIMainMenu/Gifts/Time").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void DayOneSignInOpensOnTheFirstReturnToTheMainMenuAndPays()
	{
		string folder = Game.Launch();
		// Day1 appears only after Play and then PreviousUI, not straight after launch.
		Assert.Null(Host.Find("UISevenReward/Day1"));
		Game.Tap("Play");
		Game.Tap("PreviousUI");
		Game.Tap("UISevenReward/Day1");
		Assert.Equal(1, Game.Saved.fuelBottles);
		Assert.Equal(2, Game.Saved.signInTimes);

		// Claimed and saved: the next start has the bottle and no sign-in to claim today.
		Game.Relaunch(folder);
		Assert.Equal(1, Game.Saved.fuelBottles);
		Game.Tap("Play");
		Game.Tap("PreviousUI");
		Assert.Null(Host.Find("UISevenReward/Day1"));
	}
}
