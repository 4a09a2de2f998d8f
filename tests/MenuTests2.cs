/*
 * Drives menu screens through taps and checks what they show and save. Each test starts with
 * Game.Launch on a fresh save folder, then writes fields of the live GamePermanentData through
 * Saved without storing them, so only values the game itself saves reach the disk. Game.Tap fails
 * the test when a name is not shown, and runs frames after the tap. Host.Find reads labels,
 * sprites and scales, where 0 and 1 mark hidden and shown. Game.Relaunch resets the statics and
 * reloads the same folder, so the asserts after it check what was saved.
 */
using System;
using UnityEngine;
using Xunit;

// Menu jobs from the map and the main menu: cars, coin tip, missions, achievements, gold cups,
// the exit dialog and the VR tip.
public class MenuTests2
{
	static GamePermanentData Saved => Game.Saved;


	[Fact]
	public void CarsAreBrowsedBoughtUsedAndUpgradedToFull()
	{
		string folder = Game.Launch();
		// 18500 coins: 5000 for the third car, 500 + 1000 + 2000 + 3500 + 5000 for five
		// acceleration upgrades, and 500 each for one upgrade of the other three bars. That leaves
		// the saved coins at 0, while the 30 diamonds buy the second car.
		Saved.playerGoldCoins = 5000 + 500 + 1000 + 2000 + 3500 + 5000 + 3 * 500;
		Saved.playerPowerChunk = 30;
		Game.Tap("Play");
		Game.Tap("Cars");
		Assert.Equal("UISelectCar", Game.Front);
		// The first CarFront moves to car 2, priced in diamonds; the second moves to car 3, priced
		// in coins.
		Game.Tap("CarFront");
		Assert.Equal("30", Game.Text("DiamondBuyCar"));
		Game.Tap("DiamondBuyCar");
		Game.Tap("CarFront");
		Assert.Equal("5000", Game.Text("CoinBuyCar"));
		Game.Tap("CoinBuyCar");
		// Using car 3 is saved as carIndex 3.
		Game.Tap("CarUseState");
		Assert.Equal("Using", Game.Text("CarUseState/Label"));
		for (int i = 0; i < 5; i++) Game.Tap("UpgradeAcc");
		// After five upgrades the bar reads Full and its coin icon is hidden.
		Assert.Equal("Full", Game.Text("UpgradeAcc/Cost"));
		Assert.Equal(Vector3.zero, Host.Find("UpgradeAcc/Coin").transform.localScale);
		foreach (string bar in new[] { "UpgradeDec", "UpgradeFuel", "UpgradeMag" }) Game.Tap(bar);
		// One upgrade of the magnet bar puts its next cost at 1000.
		Assert.Equal("1000", Game.Text("UpgradeMag/Cost"));
		// Seven more steps from car 3 reach Car10, after which CarFront is no longer tappable;
		// nine CarBack steps return to Car1.
		for (int i = 0; i < 7; i++) Game.Tap("CarFront");
		Assert.Equal("Car10", Host.Find("CarPicture").GetComponent<UISprite>().spriteName);
		Assert.False(Host.Tap("CarFront"));
		for (int i = 0; i < 9; i++) Game.Tap("CarBack");
		Assert.Equal("Car1", Host.Find("CarPicture").GetComponent<UISprite>().spriteName);
		Assert.False(Host.Tap("CarBack"));

		Game.Relaunch(folder);
		// Cars 1 to 3 are unlocked. Indexes 8 to 11 of carUpgradeData hold car 3's bars:
		// acceleration at 5, the other three at 1.
		Assert.Equal(new[] { 1, 1, 1, 0 }, Saved.carsUnLock[..4]);
		Assert.Equal(3, Saved.carIndex);
		Assert.Equal(new[] { 5, 1, 1, 1 }, Saved.carUpgradeData[8..12]);
		Assert.Equal(new[] { 0, 0 }, new[] { Saved.playerGoldCoins, Saved.playerPowerChunk });
	}

	[Theory]
	[InlineData(2, "DiamondBuyCar", "You need 30 more diamonds", "Diamond")]
	[InlineData(3, "CoinBuyCar", "You need 1 more coins", "Gold")]
	public void TooFewCoinsOrDiamondsOpenTheCoinTipWhoseYesOpensTheShop(int car, string buy, string tip, string tab)
	{
		Game.Launch();
		// 4999 coins and no diamonds. Car 2 costs 30 diamonds and car 3 costs 5000 coins, so the
		// tips ask for 30 and 1 more.
		Saved.playerGoldCoins = 4999;
		Game.Tap("Play");
		Game.Tap("Cars");
		// car - 1 CarFront taps step from car 1 to the car under test.
		for (int i = 1; i < car; i++) Game.Tap("CarFront");
		Game.Tap(buy);
		Assert.Equal("UICoinTip", Game.Front);
		Assert.Equal(tip, Game.Text("Tips"));
		// Yes opens the shop on the tab of the missing currency. Nothing is spent, and the car
		// stays locked.
		Game.Tap("Yes");
		Assert.Equal("UIShop", Game.Front);
		Assert.Equal(Vector3.one, Host.Find(tab + "/Selected").transform.localScale);
		Assert.Equal(new[] { 4999, 0, 0 }, new[] { Saved.playerGoldCoins, Saved.playerPowerChunk, Saved.carsUnLock[car - 1] });
	}

	[Fact]
	public void FinishedMissionsPayMoveOnAndAreSaved()
	{
		string folder = Game.Launch();
		// Progress 5 finishes Mission1's first stage: the claim pays 200, and the next stage shows
		// 0 / 20.
		Saved.missionProgress[0] = 5;
		Game.Tap("Play");
		Game.Tap("Mission");
		Assert.Equal("UIMission", Game.Front);
		Game.Tap("Mission1", 60);
		Assert.Equal(200, Saved.playerGoldCoins);
		Assert.Equal("0 / 20", Game.Text("Mission1/ProgressLabel"));
		// Progress 20 finishes the second stage. It pays 500 (700 in all), and the slot takes
		// another mission, whose text is checked, back at x 0.
		Saved.missionProgress[0] = 20;
		Game.Tap("Mission1", 60);
		Assert.Equal(700, Saved.playerGoldCoins);
		Assert.Equal("Finish the game with 50% remaining fuel  3  times.", Game.Text("Mission1/Text"));
		Assert.Equal(0f, Host.Find("Mission1").transform.localPosition.x);

		Game.Relaunch(folder);
		Assert.Equal(700, Saved.playerGoldCoins);
		Assert.Equal(new[] { 3, 1, 2 }, Saved.missionQueue[..3]);
		Assert.Equal(new[] { 0, 1, 1, 1, 0 }, Saved.missionState[..5]);
	}

	// An unfinished mission pays nothing; a finished second stage with no free mission to move to
	// pays and stays in its slot.
	[Theory]
	[InlineData(2, 19, 0, 2, 19)]
	[InlineData(2, 20, 500, 2, 20)]
	public void UnfinishedMissionOrNoFreeMission(int state, int progress, int coins, int stateAfter, int progressAfter)
	{
		Game.Launch();
		// State 2 in slot 1, with every other mission at 1, leaves none to move to. Progress 19
		// pays nothing, 20 pays 500, and state, progress and missionQueue[0] stay unchanged.
		Saved.missionState = new[] { state, 1, 1, 1, 1 };
		Saved.missionProgress[0] = progress;
		Game.Tap("Play");
		Game.Tap("Mission");
		Game.Tap("Mission1", 60);
		Assert.Equal(new[] { coins, stateAfter, progressAfter, 0 }, new[] { Saved.playerGoldCoins, Saved.missionState[0], Saved.missionProgress[0], Saved.missionQueue[0] });
	}

	[Fact]
	public void AReachedAchievementTierPaysAndAddsAStar()
	{
		string folder = Game.Launch();
		// Progress 10 reaches the first tier of achievement 1. The claim pays 200, shows Star1,
		// sets the label to the next tier, 10 / 50, and saves achievementState[0] as 1.
		Saved.achievementProgress[0] = 10;
		Game.Tap("Play");
		Game.Tap("Achievement");
		Assert.Equal("UIAchievement", Game.Front);
		Assert.Equal(Vector3.zero, Host.Find("Stars1/Star1").transform.localScale);
		Game.Tap("Claim1");
		Assert.Equal(200, Saved.playerGoldCoins);
		Assert.Equal(Vector3.one, Host.Find("Stars1/Star1").transform.localScale);
		Assert.Equal(Vector3.zero, Host.Find("Stars1/Star2").transform.localScale);
		Assert.Equal("10 / 50", Game.Text("Progress1"));
		Game.Relaunch(folder);
		Assert.Equal(new[] { 200, 1 }, new[] { Saved.playerGoldCoins, Saved.achievementState[0] });
	}

	[Fact]
	public void TheThirdStarHidesTheAchievementButton()
	{
		Game.Launch();
		// Achievement 1 at state 2 with progress 200 claims its third tier for 1000 and goes to
		// state 3, which removes Claim1. Achievement 7 starts at state 3, so Claim7 is never there
		// and its Star3 shows.
		Saved.achievementState[0] = 2;
		Saved.achievementProgress[0] = 200;
		Saved.achievementState[6] = 3;
		Game.Tap("Play");
		Game.Tap("Achievement");
		Assert.Null(Host.Find("Claim7"));
		Assert.Equal(Vector3.one, Host.Find("Stars7/Star3").transform.localScale);
		Game.Tap("Claim1");
		Assert.Equal(1000, Saved.playerGoldCoins);
		Assert.Equal(3, Saved.achievementState[0]);
		Assert.Equal(Vector3.one, Host.Find("Stars1/Star3").transform.localScale);
		Assert.Null(Host.Find("Claim1"));
	}

	[Fact]
	public void WonGoldCupsShowAndANewOneFliesInOnce()
	{
		string folder = Game.Launch();
		// Cups 1 and 7 are won, cup 7 just now (newGoldCup 7), so cup 7 first shows unwon while
		// the animation, scaled above 1, plays.
		Saved.carsGoldCup[0] = Saved.carsGoldCup[6] = 1;
		Saved.newGoldCup = 7;
		Game.Tap("Play");
		// Only 2 frames run here, so the animation is caught before it ends.
		Game.Tap("GoldCup", 2);
		Assert.Equal("UIGoldCup", Game.Front);
		Assert.Equal(Vector3.one, Host.Find("Slot1/Cup/Won").transform.localScale);
		Assert.Equal(Vector3.zero, Host.Find("Slot7/Cup/Won").transform.localScale);
		Assert.True(Host.Find("UIGoldCup/Animation").transform.localScale.x > 1);
		// 150 frames later cup 7 shows won, the animation is hidden and newGoldCup is -1, so a
		// second opening shows no animation.
		PlayerLoop.Frames(150);
		Assert.Equal(Vector3.one, Host.Find("Slot7/Cup/Won").transform.localScale);
		Assert.Equal(Vector3.zero, Host.Find("UIGoldCup/Animation").transform.localScale);
		Assert.Equal(-1, Saved.newGoldCup);
		Game.Tap("PreviousUI");
		Game.Tap("GoldCup", 2);
		Assert.Equal(Vector3.zero, Host.Find("UIGoldCup/Animation").transform.localScale);
		Assert.Equal(Vector3.zero, Host.Find("Slot2/Cup/Won").transform.localScale);
		Game.Relaunch(folder);
		// playerGoldCups counts the two won cups.
		Assert.Equal(new[] { -1, 2 }, new[] { Saved.newGoldCup, Saved.playerGoldCups });
	}

	[Fact]
	public void BackOnTheMainMenuOpensTheExitDialog()
	{
		string folder = Game.Launch();
		Game.SignedIn(0);
		// Frames are run after Back here, as Game.Tap does after a tap.
		Host.Back();
		PlayerLoop.Frames(30);
		Assert.Equal("UIExitGame", Game.Front);
		Game.Tap("No");
		Assert.Equal("UIMainMenu", Game.Front);
		Host.Back();
		PlayerLoop.Frames(30);
		// More Games calls the device without quitting.
		Game.Tap("MoreGame");
		Assert.Contains("internalMoreGames", AndroidDevice.Calls);
		Assert.False(PlayerLoop.Quitted);
		// 77 coins, set while the dialog is open, survive the restart, so Yes leaves them saved
		// when it quits.
		Saved.playerGoldCoins = 77;
		Game.Tap("Yes");
		Assert.True(PlayerLoop.Quitted);
		Game.Relaunch(folder);
		Assert.Equal(77, Saved.playerGoldCoins);
	}

	// Daydream is greyed and does nothing where unsupported; Cardboard goes through VrMidScene.
	[Theory]
	[InlineData(false, "Cardboard", "anniu_hui", 0)]
	[InlineData(true, "Daydream", "", 1)]
	public void VrTipGoesToTheVrScene(bool daydream, string button, string daydreamSprite, int vrType)
	{
		Game.Launch();
		// Set after Launch, since NewProcess sets SupportsDaydream back to false.
		AndroidDevice.SupportsDaydream = daydream;
		Game.Tap("VR");
		Assert.Equal("UIVrTip", Game.Front);
		// Unsupported Daydream shows the sprite anniu_hui, and tapping it leaves the game in
		// StartScene.
		Assert.Equal(daydreamSprite, Host.Find("Daydream").GetComponent<UISprite>().spriteName);
		if (!daydream) Game.Tap("Daydream");
		Assert.Equal("StartScene", Application.loadedLevelName);
		// One frame after the tap the scene is VrMidScene; 30 more load DesertVr, with VrStype 0
		// for Cardboard and 1 for Daydream.
		Game.Tap(button, 1);
		Assert.Equal("VrMidScene", Application.loadedLevelName);
		PlayerLoop.Frames(30);
		Assert.Equal("DesertVr", Application.loadedLevelName);
		Assert.Equal(vrType, CameraRay.VrStype);
	}
}
