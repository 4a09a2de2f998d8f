// The ride's screen (UIPlay), its pause panel (UIPause) and the end of a ride.
using UnityEngine;
using Xunit;

public class PlayTests
{
	// Rides at the throttle until an end panel shows; that panel, or null when none came.
	static GameObject RideToEnd(float throttle, int frames = 1400)
	{
		Host.Throttle(throttle);
		for (int f = 0; f < frames; f += 10)
		{
			PlayerLoop.Frames(10);
			GameObject end = Host.Find("UIPlay/Success") ?? Host.Find("UIPlay/Failure");
			if (end != null) return end;
		}
		return null;
	}

	// A level-1 ride at a safe throttle with riders thrown off (the count that PassengerFly keeps).
	static GameObject RideLevelOne(int ridersLeft)
	{
		Game.EnterRide(1, 100);
		for (int i = ridersLeft; i < 6; i++) Game.Ride.ThePassengersState[i] = -1;
		return RideToEnd(0.6f);
	}

	static int StarsShown()
	{
		int shown = 0;
		for (int i = 1; i <= 3; i++) shown += (int)Host.Find("Success/Star" + i).transform.localScale.x;
		return shown;
	}


	[Fact]
	public void LevelOneRiddenFromTheMapOpensLevelTwoAndNextShowsItsStartPanel()
	{
		string folder = Game.Launch();
		Game.Tap("Play");
		Game.Tap("Level1");
		Game.Tap("Start", 100);
		Assert.Equal("Success", RideToEnd(0.6f).name);
		Assert.Equal("300", Game.Text("Success/Coins"));
		Assert.Equal("Three stars! You won the gold cup of this car.", Game.Text("UICupTip/Tips"));
		Game.Tap("Back");
		Assert.Equal(3, StarsShown());
		Game.Tap("Next");
		Assert.Equal("UIStartGame", Game.Front);
		Assert.Equal("2", Game.Text("UIStartGame/Level"));
		Assert.Equal(Vector3.one, Host.Find("Level1/Stars/Star3").transform.localScale);
		Assert.Equal(Vector3.zero, Host.Find("Level2/Lock").transform.localScale);
		Assert.Equal(Vector3.one, Host.Find("Level3/Lock").transform.localScale);
		Game.Relaunch(folder);
		Assert.Equal(new[] { 2, 1, 0 }, Game.Saved.levelLock[..3]);
		Assert.Equal(new[] { 300, 2, 1 }, new[] { Game.Saved.playerGoldCoins, Game.Saved.unlockMaxLevel, Game.Saved.carsGoldCup[0] });
	}

	[Fact]
	public void FullThrottleInTheCurveCrashesIntoTheFailurePanel()
	{
		string folder = Game.Launch();
		Game.EnterRide(1, 100);
		Assert.Equal("Failure", RideToEnd(1f, 600).name);
		Assert.Equal(4, Game.Ride.TheView);
		Game.Relaunch(folder);
		// Failed rides count for achievement 7, the riders thrown off for achievement 0; no level opens.
		Assert.Equal(new[] { 6, 0, 1 }, new[] { Game.Saved.achievementProgress[0], Game.Saved.achievementProgress[6], Game.Saved.achievementProgress[7] });
		Assert.Equal(0, Game.Saved.missionProgress[2]);
		Assert.Equal(0, Game.Saved.levelLock[1]);
	}

	[Fact]
	public void PauseFreezesTheRideUntilContinueAndTogglesMusicAndSound()
	{
		Game.Launch();
		Game.EnterRide(1, 100);
		Host.Throttle(0.6f);
		PlayerLoop.Frames(50);
		Game.Tap("Pause");
		float end = Game.Ride.TheEndDistance;
		PlayerLoop.Frames(50);
		Assert.True(Game.Ride.TheGamePause);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(end, Game.Ride.TheEndDistance);
		Game.Tap("Music");
		Game.Tap("Sound");
		Assert.Equal(new[] { 0, 0 }, new[] { Game.Saved.musicOn, Game.Saved.soundOn });
		Assert.Equal(Vector3.one, Host.Find("Music/Off").transform.localScale);
		Game.Tap("Continue");
		Assert.False(Game.Ride.TheGamePause);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Game.Ride.TheEndDistance < end);
		Assert.Equal("UIPlay", Game.Front);
		// Coming back to the game after the phone's home key pauses it too, once the start view ends.
		PlayerLoop.Frames(200);
		PlayerLoop.Broadcast("OnApplicationFocus", false);
		PlayerLoop.Broadcast("OnApplicationFocus", true);
		PlayerLoop.Frames(30);
		Assert.Equal("UIPause", Game.Front);
	}

	[Fact]
	public void RestartFromPausePutsTheRideBackToItsStart()
	{
		Game.Launch();
		Game.EnterRide(1, 100);
		float start = Game.Ride.TheEndDistance;
		Host.Throttle(1f);
		PlayerLoop.Frames(250);
		Assert.Equal(2, Game.Ride.TheCarEventValue);
		Game.Tap("Pause");
		Game.Tap("ReStart");
		Assert.Equal("UIPlay", Game.Front);
		Assert.Equal(new[] { 0, 6, 2 }, new[] { Game.Ride.TheCarEventValue, Game.Ride.TheLeftPassengers, Game.Ride.TheView });
		Assert.Equal(start, Game.Ride.TheEndDistance, 0.1f);
		Assert.Equal(1f, Game.Ride.CarCurrentPowerValue);
		Assert.Equal(0f, Host.Find("UIPlay/Slider").GetComponent<UISlider>().value);
		Assert.False(Game.Ride.TheGamePause);
	}

	[Fact]
	public void HomeFromPauseLandsOnTheMap()
	{
		Game.Launch();
		Game.EnterRide(1, 100);
		Game.Tap("Pause");
		Game.Tap("Home", 60);
		Assert.Equal("StartScene", Application.loadedLevelName);
		Assert.Equal("UISelectScene", Game.Front);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Host.Find("Level1"));
	}

	// The shield and the fuel bottle come from the saved stock; a finish counts the shields used
	// (mission 4) and a finish with half the fuel left (mission 3), when those missions are in play.
	[Fact]
	public void ShieldAndFuelBottleComeFromTheSavedStock()
	{
		Game.Launch();
		Game.Saved.magTimes = 1;
		Game.Saved.fuelBottles = 2;
		Game.Saved.carUpgradeData[3] = 2;
		Game.Saved.missionState[3] = Game.Saved.missionState[4] = 1;
		Game.EnterRide(1, 100);
		Assert.Equal("1", Game.Text("Shield/Count"));
		Game.Tap("View", 1);
		Game.Tap("View", 1);
		Assert.Equal(1, Game.Ride.TheView);
		Game.Tap("View", 1);
		Assert.Equal(2, Game.Ride.TheView);
		// 3 s and 1 s a level of upgrade slot 3: full throttle gets through the curve.
		Game.Tap("Shield", 0);
		Host.Throttle(1f);
		PlayerLoop.Frames(240);
		Assert.Equal(0, Game.Ride.TheCarEventValue);
		Assert.Equal(0, Game.Saved.magTimes);
		Assert.Equal("0", Game.Text("Shield/Count"));
		Assert.True(Game.Ride.CarCurrentPowerValue < 1f);
		Game.Tap("FuelBottle", 0);
		Assert.Equal(1f, Game.Ride.CarCurrentPowerValue);
		Assert.Equal(1, Game.Saved.fuelBottles);
		Assert.Equal("1", Game.Text("FuelBottle/Count"));
		PlayerLoop.Frames(10);
		Assert.Equal(Game.Ride.CarCurrentPowerValue, Host.Find("UIPlay/Power").GetComponent<UISprite>().fillAmount);
		Assert.Equal("Success", RideToEnd(0.6f).name);
		Assert.Equal(new[] { 1, 1 }, Game.Saved.missionProgress[3..5]);
	}

	// Stars by riders left (6: three, 4-5: two, else one), 100 coins a star; the riders thrown off
	// count for mission 0 and achievement 0, the fuel bottles touched on the track for mission 1,
// the finish for mission 2 and achievement 6, the coins for achievement 8.
	[Theory]
	[InlineData(5, 2)]
	[InlineData(4, 2)]
	[InlineData(3, 1)]
	public void SuccessPaysStarsByRidersLeft(int ridersLeft, int stars)
	{
		Game.Launch();
		Assert.Equal("Success", RideLevelOne(ridersLeft).name);
		Assert.Equal(stars, StarsShown());
		Assert.Equal(stars, Game.Saved.levelStars[0]);
		Assert.Equal(stars * 100, Game.Saved.playerGoldCoins);
		Assert.Equal(new[] { 6 - ridersLeft, 3, 1 }, Game.Saved.missionProgress[..3]);
		int[] achieved = Game.Saved.achievementProgress;
		Assert.Equal(new[] { 6 - ridersLeft, 1, 0, stars * 100 }, new[] { achieved[0], achieved[6], achieved[7], achieved[8] });
		Assert.Equal(0, Game.Saved.carsGoldCup[0]);
	}

	// Levels 16, 31 and 46 open only when the levels before them hold 26, 58, 102 stars: here a
	// three-star replay of level 1 (once two stars) brings the count to starsBefore.
	[Theory]
	[InlineData(16, 25, false)]
	[InlineData(16, 26, true)]
	[InlineData(31, 58, true)]
	[InlineData(46, 101, false)]
	public void StarGatesOpenWithTheStarsOfTheLevelsBefore(int gate, int starsBefore, bool opens)
	{
		Game.Launch();
		Game.Saved.levelStars[0] = 2;
		int left = starsBefore - 3;
		for (int i = 0; i < gate - 1; i++)
		{
			Game.Saved.levelLock[i] = 2;
			if (i > 0) left -= Game.Saved.levelStars[i] = Mathf.Min(3, left);
		}
		Assert.Equal("Success", RideLevelOne(6).name);
		Assert.Equal(opens ? 1 : 0, Game.Saved.levelLock[gate - 1]);
	}

	// The car's gold cup is won once: a later three-star finish asks for a rating instead.
	[Fact]
	public void GoldCupIsWonOnlyOnce()
	{
		Game.Launch();
		Game.Saved.carsGoldCup[0] = 1;
		Assert.Equal("Success", RideLevelOne(6).name);
		Assert.Equal(3, StarsShown());
		Assert.Equal(-1, Game.Saved.newGoldCup);
		Assert.Equal("UIFiveStars", Game.Front);
	}
}
