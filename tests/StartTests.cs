using System;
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
		Assert.Equal(DateTime.Now.Day, saved.firstSignInTime[2]);
		Assert.Equal(1, Game.Ride.TheCarIndex);
		Assert.NotNull(Host.Find("UIMainMenu/Coins"));
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Host.Find("UIMainMenu/Gifts/Time").GetComponent<UILabel>().text);
	}
}
