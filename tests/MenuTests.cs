// Menu jobs from the main menu: settings and credits, daily sign-in, offers, shop, level map.
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Compared character for character with the NetworkTip label when the phone has no network, so
	/// it must hold the text exactly as the game writes it.
	/// </summary>
	const string ConnectTip = "connet network to get the daily bonus.";

	// Changes the saved data, then restarts the app on it.
	static void Relaunch(string folder, Action<GamePermanentData> change)
	{
		// Game.Relaunch sets the game's statics back to their launch values and reloads
		// PlayerPrefs from the folder. A change therefore survives only once StorePermanentData
		// has written it there.
		change(Game.Saved);
		GamePermanentData.StorePermanentData();
		Game.Relaunch(folder);
	}

	/// <summary>
	/// Reads only x of localScale; the assertions treat 0 as hidden and 1 as shown.
	/// </summary>
	static float Scale(string name) => Host.Find(name).transform.localScale.x;
	/// <summary>
	/// The order is coins, power chunks (the diamonds the tests speak of), mag times, fuel bottles.
	/// For example, {0, 15, 0, 1} reads as 15 diamonds and one bottle.
	/// </summary>
	static int[] Stock() => new[] { Game.Saved.playerGoldCoins, Game.Saved.playerPowerChunk, Game.Saved.magTimes, Game.Saved.fuelBottles };
	/// <summary>
	/// Answers for billing by calling the Platform's success callback with the sku, then gives the
	/// panels 60 frames to grant and close.
	/// </summary>
	static void Purchase(string sku)
	{
		((Platform)UnityEngine.Object.FindObjectOfType(typeof(Platform))).OnPurchaseSuccess(sku);
		PlayerLoop.Frames(60);
	}

	[Fact]
	public void SettingsTogglesAreSavedAndCreditsReturnToSettings()
	{
		string folder = Game.Launch();
		// Dating the last sign-in today keeps the sign-in panel from opening by itself, so the
		// main menu's buttons are in front.
		Relaunch(folder, saved => Game.SignedIn(0));
		Game.Tap("GameSet");
		Game.Tap("Music");
		Game.Tap("Sound");
		Game.Tap("Notification");
		// Each toggle, tapped once, is off, shown by its On mark at scale 0.
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { Scale("UISet/Music/On"), Scale("UISet/Sound/On"), Scale("UISet/Notification/On") });
		// Turning notifications off is expected to reach the device as this call.
		Assert.Contains("internalCancelNotLoginFor24Hours", AndroidDevice.Calls);
		Game.Tap("People");
		Assert.NotNull(Host.Find("UICredist"));
		Game.Tap("GoBack");
		Assert.Null(Host.Find("UICredist"));
		// Music is tapped a second time, so after the restart only musicOn is 1: {1, 0, 0}.
		Game.Tap("Music");
		Assert.Equal(1f, Scale("UISet/Music/On"));
		Game.Tap("Home");
		Assert.Null(Host.Find("UISet"));
		// Back on the main menu opens the exit dialog, whose Yes quits; the toggles must be on
		// disk by then for the relaunch to read them.
		Host.Back();
		Game.Tap("Yes");
		Assert.True(PlayerLoop.Quitted);
		Game.Relaunch(folder);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Game.Saved.musicOn, Game.Saved.soundOn, Game.Saved.notification });
	}

	[Fact]
	public void SignInPaysTheDayMovesOnAndIsSaved()
	{
		string folder = Game.Launch();
		Game.Tap("SignIn");
		// On a first launch signInTimes is 1, so only Day1 is claimable, and Day2 shows neither
		// mark.
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { Scale("Day1/CanGet"), Scale("Day1/Got"), Scale("Day2/CanGet") });
		Game.Tap("Day1");
		Assert.Equal(new[] { 0f, 1f }, new[] { Scale("Day1/CanGet"), Scale("Day1/Got") });
		// Day2, tapped on the same day, pays nothing: the stock holds only the fuel bottle Day1
		// paid.
		Game.Tap("Day2");
		Assert.Equal(new[] { 0, 0, 0, 1 }, Stock());
		Game.Tap("PreviousUI");
		Game.Relaunch(folder);
		// signInTimes names the next day to claim: 1 before Day1, 2 after it.
		Assert.Equal(2, Game.Saved.signInTimes);
		Assert.Equal(1, Game.Saved.fuelBottles);
		// Signed in today, the relaunch does not open the sign-in panel.
		Assert.Null(Host.Find("UISevenReward"));

		// The next day the sign-in opens by itself and day 2 pays 15 diamonds.
		Relaunch(folder, saved => Game.SignedIn(1));
		Game.Tap("Day2");
		Assert.Equal(new[] { 0, 15, 0, 1 }, Stock());
		Game.Relaunch(folder);
		// With day 2 paid, signInTimes moves from 2 to 3, and the 15 diamonds are on disk.
		Assert.Equal(3, Game.Saved.signInTimes);
		Assert.Equal(15, Game.Saved.playerPowerChunk);
	}

	[Theory]
	[InlineData("Day2", NetworkReachability.ReachableViaLocalAreaNetwork, "")]
	[InlineData("Day1", NetworkReachability.NotReachable, ConnectTip)]
	public void AnUnclaimableSignInDayPaysNothing(string day, NetworkReachability network, string tip)
	{
		Game.Launch();
		// Set after Launch, because NewProcess puts the network back to reachable.
		Application.internetReachability = network;
		Game.Tap("SignIn");
		// With a network the tip is empty; without one, ConnectTip shows.
		Assert.Equal(tip, Game.Text("UISevenReward/NetworkTip"));
		Game.Tap(day);
		// Neither case pays. Day2 is not yet due, and Day1 is not paid without a network, so
		// signInTimes stays at 1.
		Assert.Equal(new[] { 0, 0, 0, 0 }, Stock());
		Assert.Equal(1, Game.Saved.signInTimes);
	}

	[Fact]
	public void TheLastSignInDayPaysAndTheNextDayStartsAgainAtDayOne()
	{
		string folder = Game.Launch();
		// signInTimes 7 with the last sign-in yesterday makes Day7 due. It pays one mag (stock {0,
		// 0, 1, 0}), and signInTimes goes to 8.
		Relaunch(folder, saved => { saved.signInTimes = 7; Game.SignedIn(1); });
		Game.Tap("Day7");
		Assert.Equal(new[] { 0, 0, 1, 0 }, Stock());
		Assert.Equal(8, Game.Saved.signInTimes);
		// The next day comes while the game is open: opened again, the sign-in starts over at day 1.
		Game.Tap("PreviousUI");
		// Moving the last sign-in back a day while the game runs, then opening the panel, starts
		// the count again at Day1.
		Game.SignedIn(1);
		Game.Tap("SignIn");
		Assert.Equal(1f, Scale("Day1/CanGet"));
		// A restart on the same data also shows Day1 claimable; claiming it adds a fuel bottle and
		// sets signInTimes to 2.
		Relaunch(folder, saved => Game.SignedIn(1));
		Assert.Equal(1f, Scale("Day1/CanGet"));
		Game.Tap("Day1");
		Assert.Equal(new[] { 0, 0, 1, 1 }, Stock());
		Assert.Equal(2, Game.Saved.signInTimes);
	}

	// The two-day offer first; once it is over, the daily one. Billing answers unpaid: nothing is
	// granted until the purchase callback, which grants the pack and closes the offer.
	[Theory]
	[InlineData(0, "UILimitedTimeGift", "^4[78]:", "internalBilling 1", new[] { 13000, 50, 5, 5 })]
	[InlineData(3, "UIDailyGift", "^(00:5|01:00:00)", "internalBilling 0", new[] { 5000, 50, 2, 1 })]
	public void AnOfferIsBoughtOnlyThroughThePurchaseCallback(int offerDaysAgo, string panel, string timeLeft, string billing, int[] pack)
	{
		string folder = Game.Launch();
		Relaunch(folder, saved =>
		{
			// The first sign-in is moved back offerDaysAgo days: 0 keeps the two-day offer
			// running, and 3 puts it past its end so the daily one shows.
			DateTime first = DateTime.Now.AddDays(-offerDaysAgo);
			saved.firstSignInTime = new[] { first.Year, first.Month, first.Day, first.Hour, first.Minute, first.Second };
			Game.SignedIn(0);
		});
		Game.Tap("Gifts");
		// "^4[78]:" accepts 47 or 48 hours left; "^(00:5|01:00:00)" accepts 00:5x or exactly one
		// hour.
		Assert.Matches(timeLeft, Game.Text(panel + "/LeftTime"));
		// The billing request with the offer's index is sent, but nothing is granted and the panel
		// stays open.
		Game.Tap("Buy", 100);
		Assert.Contains(billing, AndroidDevice.Calls);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Stock());
		Assert.NotNull(Host.Find(panel));

		// The callback grants the whole pack, e.g. {13000, 50, 5, 5}, closes the panel and removes
		// the main menu's Gifts button. A restart still finds the pack.
		Purchase("pack");
		Assert.Equal(pack, Stock());
		Assert.Null(Host.Find(panel));
		Assert.Null(Host.Find("UIMainMenu/Gifts"));
		Game.Relaunch(folder);
		Assert.Equal(pack, Stock());
	}

	[Fact]
	public void ShopFromTheMapSwitchesTabsAndAddsOnlyPaidDiamonds()
	{
		Game.Launch();
		Game.Tap("Play");
		// The map's diamond button opens the shop on the Diamond tab.
		Game.Tap("AddPowerChunk");
		Assert.Equal(new[] { 1f, 0f }, new[] { Scale("UIShop/Diamond/Selected"), Scale("UIShop/Gold/Selected") });
		Game.Tap("Gold");
		Assert.Equal(new[] { 0f, 1f }, new[] { Scale("UIShop/Diamond/Selected"), Scale("UIShop/Gold/Selected") });
		Game.Tap("Diamond");
		// Dollar4.99 sends billing index 7, and the stock stays at zero until the callback.
		Game.Tap("Dollar4.99", 100);
		Assert.Contains("internalBilling 7", AndroidDevice.Calls);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Stock());

		// The gold_499 callback adds 130 diamonds, shown in the shop and, after going back, on the
		// map's button.
		Purchase("gold_499");
		Assert.Equal(new[] { 0, 130, 0, 0 }, Stock());
		Assert.Equal("130", Game.Text("UIShop/PowerChunkNumber"));
		Game.Tap("PreviousUI", 60);
		Assert.Equal("130", Game.Text("UISelectScene/AddPowerChunk/Diamonds"));
	}

	[Fact]
	public void TheLevelMapShowsTheSavedProgressAndOpensOnlyOpenLevels()
	{
		string folder = Game.Launch();
		Relaunch(folder, saved =>
		{
			// Levels 1 to 10 get lock state 2 and stars 1 + i % 3, that is 1, 2, 3, 1, and so on.
			// Level 11 gets lock state 1, and later levels keep their launch values.
			for (int i = 0; i < 10; i++)
			{
				saved.levelLock[i] = 2;
				saved.levelStars[i] = 1 + i % 3;
			}
			saved.levelLock[10] = 1;
			saved.missionProgress[0] = 5;
			saved.carsGoldCup[3] = 1;
			Game.SignedIn(0);
		});
		Game.Tap("Play");
		// Levels 10 and 11 show no lock, while level 12 does. Level 2's two stars show as Star1
		// and Star2.
		Assert.Equal(new[] { 0f, 0f, 1f }, new[] { Scale("Level10/Lock"), Scale("Level11/Lock"), Scale("Level12/Lock") });
		Assert.Equal(new[] { 1f, 1f, 0f }, new[] { Scale("Level2/Stars/Star1"), Scale("Level2/Stars/Star2"), Scale("Level2/Stars/Star3") });
		Assert.Equal(0f, Scale("Level11/Stars/Star1"));
		Assert.Equal("zhixian_01", Host.Find("PathLine/Line10").GetComponent<UISprite>().spriteName);
		Assert.Equal("zhixian_02", Host.Find("PathLine/Line11").GetComponent<UISprite>().spriteName);
		// 19 is the sum of the stars set above: 1+2+3+1+2+3+1+2+3+1.
		Assert.Equal("19/26", Game.Text("Level16/StarTips"));
		Assert.Equal(0f, Scale("Level31/StarTips"));
		Assert.Equal(new[] { "1", "1", "1" }, new[] { Game.Text("Mission/Tips"), Game.Text("Achievement/Tips"), Game.Text("GoldCup/Tips") });

		// Tapping locked level 12 opens nothing; level 11 opens UIStartGame and sets the ride's
		// level to 11.
		Game.Tap("Level12");
		Assert.Null(Host.Find("UIStartGame"));
		Game.Tap("Level11");
		Assert.NotNull(Host.Find("UIStartGame"));
		Assert.Equal(11, Game.Ride.TheLevel);
	}
}
