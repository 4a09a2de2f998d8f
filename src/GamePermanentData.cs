/*
 * Keeps the game's saved player state in one shared instance and moves it to and from Unity
 * PlayerPrefs. Scalar values are written with SetInt and read with GetInt, each under a fixed key.
 * Int arrays are flattened by ArrayToString into underscore-terminated decimal text and parsed
 * back by GetArrayDataFromString into arrays that GetPermanentData allocates at fixed sizes.
 * GetPermanentData must run before StorePermanentData, because the array fields stay null until
 * loading allocates them. Every key written in StorePermanentData has to match the key read in
 * GetPermanentData, or the value silently comes back as zero.
 */
using System;
using UnityEngine;

public class GamePermanentData
{
	/// <summary>
	/// Like every int field here, this is zero until GetPermanentData loads it; PlayerPrefs.GetInt
	/// returns 0 for a key that was never saved.
	/// </summary>
	int PayType;

	int MusicOn;

	int SoundOn;
	/// <summary>
	/// Allocated with 40 entries on first load, and persisted under the key "CarsAttribute" rather
	/// than its own name.
	/// </summary>
	int[] CarUpgradeData;
	/// <summary>
	/// Persisted under the key "PlayerGoldCoin", singular, in both store and load.
	/// </summary>
	int PlayerGoldCoins;
	int PlayerPowerChunk;

	/// <summary>
	/// Persisted under the key "PlayerGoldCup", singular.
	/// </summary>
	int PlayerGoldCups;
	int NewGoldCup;

	int CarIndex;
	/// <summary>
	/// Allocated with 10 entries on first load; its size matches CarsGoldCup.
	/// </summary>
	int[] CarsUnLock;
	/// <summary>
	/// LevelLock and LevelStars are allocated together, 60 entries each, and only when LevelLock is
	/// null.
	/// </summary>
	int[] LevelLock;
	int[] LevelStars;
	
	int MagTimes;
	int FuelBottles;
	/// <summary>
	/// MissionState and MissionProgress get 10 entries and MissionQueue gets 3, all allocated only
	/// when MissionState is null.
	/// </summary>
	int[] MissionProgress;
	int[] MissionState;
	int[] MissionQueue;
	/// <summary>
	/// AchievementProgress and AchievementState get 9 entries each, allocated only when
	/// AchievementProgress is null.
	/// </summary>
	int[] AchievementProgress;
	int[] AchievementState;

	int[] CarsGoldCup;

	/// <summary>
	/// Allocated with 6 entries on first load. LastSignInTime, FirstSignInTime and
	/// DailyFirstSignInTime also get 6 each, but each one is checked for null on its own.
	/// </summary>
	int[] DoubleCoinTime;
	int CoinRate;

	int SignInTimes;
	int[] LastSignInTime;
	int[] FirstSignInTime;
	int BuyedFirstGift;

	int Notification;

	int UnlockMaxLevel;

	int SignInDays;
	int[] DailyFirstSignInTime;
	int BuyedDailyGift;

	int GetOutTimes;
	int EmptyFuelTimes;

	/// <summary>
	/// This array and the nine after it, through GiftClickBuy, are allocated together only when
	/// FirstEnter is null. Most get 60 entries, AchievementRefleshTimes gets 9 and
	/// MissionCompleteTimes gets 5.
	/// </summary>
	int[] FirstOpen;
	int[] FirstEnter;

	int[] BuyFuelTimes;
	int[] BuyProtectionTimes;

	int[] UseFuelTimes;
	int[] UseProtectionTimes;

	int[] AchievementRefleshTimes;

	int ClickMoreGameTimes;

	int[] MissionCompleteTimes;

	int EnterGameTimes;
	int ClickPlayTimes;

	int LevelOnePassCurve;

	int FirstLevelDragUpTimes;
	int SecondLevelDragUpTimes;

	int SlowDown;

	int PassFirstCurve;
	int NoPassFirstCurve;
	int FirstCurveRevive;

	int PassSecondCurve;
	int NoPassScondCurve;
	int SecondCurveRevive;

	int ChangeRail;
	int TapShield;

	int[] GiftClick;
	int[] GiftClickBuy;


	int RollercoasterFirstOpen;
	int AchievementFirstOpen;
	int MissionFirstOpen;
	int DailyFirstOpen;


	/// <summary>
	/// The three daily-gift arrays get 60 entries each, allocated only when DailyGiftClick is null.
	/// </summary>
	int[] DailyGiftClick;
	/// <summary>
	/// Persisted under the key "DailyGiftClickBuy", not "DailyGiftBuy".
	/// </summary>
	int[] DailyGiftBuy;
	int[] DailyGiftBuySuccess;

	int[] ReviveClickDiamond;
	int[] ReviveBuyDiamond;

	/// <summary>
	/// ClickDiamond, BuyDiamond, ClickCoin and BuyCoin are allocated together, 60 each, only when
	/// ClickDiamond is null.
	/// </summary>
	int[] ClickDiamond;
	int[] BuyDiamond;

	int[] ClickCoin;
	int[] BuyCoin;

	int[] VrFirstEntry;
	int[] VrFirstFinish;


	
	/// <summary>
	/// Private, so outside code cannot create an instance and must reach the state through
	/// GetGameDataObject.
	/// </summary>
	private GamePermanentData()
	{}
	
	
	public int payType
	{
		get { return PayType; }
		set { PayType = value; }
	}
	
	public int musicOn
	{
		get { return MusicOn; }
		set { MusicOn = value; }
	}
	
	public int soundOn
	{
		get { return SoundOn; }
		set { SoundOn = value; }
	}
	
	/// <summary>
	/// The getter hands out the stored array itself, so a caller that edits elements changes the
	/// saved state directly, and the next StorePermanentData writes those edits without any set
	/// call. An array passed to the setter replaces the field. Loading does not reallocate a
	/// non-null array, so a replacement must still be long enough for the entries already saved.
	/// </summary>
	public int[] carUpgradeData
	{
		get { return CarUpgradeData; }
		set { CarUpgradeData = value; }
	}
	
	public int playerGoldCoins
	{
		get { return PlayerGoldCoins; }
		set { PlayerGoldCoins = value; }
	}
	
	public int playerPowerChunk
	{
		get { return PlayerPowerChunk; }
		set { PlayerPowerChunk = value; }
	}

	public int playerGoldCups
	{
		get { return PlayerGoldCups; }
		set { PlayerGoldCups = value; }
	}
	
	public int newGoldCup
	{
		get { return NewGoldCup; }
		set { NewGoldCup = value; }
	}
	
	public int carIndex
	{
		get { return CarIndex; }
		set { CarIndex = value; }
	}
	
	public int[] carsUnLock
	{
		get { return CarsUnLock; }
		set { CarsUnLock = value; }
	}
	
	public int[] levelLock
	{
		get { return LevelLock; }
		set { LevelLock = value; }
	}
	
	public int[] levelStars
	{
		get { return LevelStars; }
		set { LevelStars = value; }
	}
	
	//道具相关的
	public int magTimes
	{
		get { return MagTimes; }
		set { MagTimes = value; }
	}
	
	public int fuelBottles
	{
		get { return FuelBottles; }
		set { FuelBottles = value; }
	}
	
	public int[] missionProgress
	{
		get { return MissionProgress; }
		set { MissionProgress = value; }
	}

	public int[] missionState
	{
		get { return MissionState; }
		set { MissionState = value; }
	}

	public int[] missionQueue
	{
		get { return MissionQueue; }
		set { MissionQueue = value; }
	}
	
	public int[] achievementProgress
	{
		get { return AchievementProgress; }
		set { AchievementProgress = value; }
	}
	
	public int[] achievementState
	{
		get { return AchievementState; }
		set { AchievementState = value; }
	}
	
	public int[] carsGoldCup
	{
		get { return CarsGoldCup; }
		set { CarsGoldCup = value; }
	}
	
	public int[] doubleCoinTime
	{
		get { return DoubleCoinTime; }
		set { DoubleCoinTime = value; }
	}
	
	public int coinRate
	{
		get { return CoinRate; }
		set { CoinRate = value; }
	}
	
	
	public int signInTimes
	{
		get { return SignInTimes; }
		set { SignInTimes = value; }
	}

	
	public int[] lastSignInTime
	{
		get { return LastSignInTime; }
		set { LastSignInTime = value; }
	}
	
	public int[] firstSignInTime
	{
		get { return FirstSignInTime; }
		set { FirstSignInTime = value; }
	}
	
	public int buyedFirstGift
	{
		get { return BuyedFirstGift; }
		set { BuyedFirstGift = value; }
	}
	
	
	public int notification
	{
		get { return Notification; }
		set { Notification = value; }
	}
	
	
	public int unlockMaxLevel
	{
		get { return UnlockMaxLevel; }
		set { UnlockMaxLevel = value; }
	}
	
	
	public int signInDays
	{
		get { return SignInDays; }
		set { SignInDays = value; }
	}

	public int[] dailyFirstSignInTime
	{
		get { return DailyFirstSignInTime; }
		set { DailyFirstSignInTime = value; }
	}
	
	public int buyedDailyGift
	{
		get { return BuyedDailyGift; }
		set { BuyedDailyGift = value; }
	}
	
	
	public int getOutTimes
	{
		get { return GetOutTimes; }
		set { GetOutTimes = value; }
	}
	
	public int emptyFuelTimes
	{
		get { return EmptyFuelTimes; }
		set { EmptyFuelTimes = value; }
	}


	public int[] firstOpen
	{
		get { return FirstOpen; }
		set { FirstOpen = value; }
	}

	public int[] firstEnter
	{
		get { return FirstEnter; }
		set { FirstEnter = value; }
	}
	
	public int[] buyFuelTimes
	{
		get { return BuyFuelTimes; }
		set { BuyFuelTimes = value; }
	}
	
	public int[] buyProtectionTimes
	{
		get { return BuyProtectionTimes; }
		set { BuyProtectionTimes = value; }
	}
	
	public int[] useFuelTimes
	{
		get { return UseFuelTimes; }
		set { UseFuelTimes = value; }
	}
	
	public int[] useProtectionTimes
	{
		get { return UseProtectionTimes; }
		set { UseProtectionTimes = value; }
	}
	
	public int[] achievementRefleshTimes
	{
		get { return AchievementRefleshTimes; }
		set { AchievementRefleshTimes = value; }
	}
	
	public int clickMoreGameTimes
	{
		get { return ClickMoreGameTimes; }
		set { ClickMoreGameTimes = value; }
	}
	
	public int[] missionCompleteTimes
	{
		get { return MissionCompleteTimes; }
		set { MissionCompleteTimes = value; }
	}
	
	public int enterGameTimes
	{
		get { return EnterGameTimes; }
		set { EnterGameTimes = value; }
	}
	
	public int clickPlayTimes
	{
		get { return ClickPlayTimes; }
		set { ClickPlayTimes = value; }
	}

	public int levelOnePassCurve
	{
		get { return LevelOnePassCurve; }
		set { LevelOnePassCurve = value; }
	}

	public int firstLevelDragUpTimes
	{
		get { return FirstLevelDragUpTimes; }
		set { FirstLevelDragUpTimes = value; }
	}

	public int secondLevelDragUpTimes
	{
		get { return SecondLevelDragUpTimes; }
		set { SecondLevelDragUpTimes = value; }
	}



	
	public int slowDown
	{
		get { return SlowDown; }
		set { SlowDown = value; }
	}
	
	
	public int passFirstCurve
	{
		get { return PassFirstCurve; }
		set { PassFirstCurve = value; }
	}
	
	public int noPassFirstCurve
	{
		get { return NoPassFirstCurve; }
		set { NoPassFirstCurve = value; }
	}
	
	public int firstCurveRevive
	{
		get { return FirstCurveRevive; }
		set { FirstCurveRevive = value; }
	}
	
	
	public int passSecondCurve
	{
		get { return PassSecondCurve; }
		set { PassSecondCurve = value; }
	}
	
	public int noPassScondCurve
	{
		get { return NoPassScondCurve; }
		set { NoPassScondCurve = value; }
	}
	
	public int secondCurveRevive
	{
		get { return SecondCurveRevive; }
		set { SecondCurveRevive = value; }
	}
	
	
	public int changeRail
	{
		get { return ChangeRail; }
		set { ChangeRail = value; }
	}
	
	public int tapShield
	{
		get { return TapShield; }
		set { TapShield = value; }
	}

	public int[] giftClick
	{
		get{return GiftClick;}
		set{GiftClick = value;}
	}

	public int[] giftClickBuy
	{
		get{return GiftClickBuy;}
		set{GiftClickBuy = value;}
	}


	public int rollercoasterFirstOpen
	{
		get { return RollercoasterFirstOpen; }
		set { RollercoasterFirstOpen = value; }
	}

	public int achievementFirstOpen
	{
		get { return AchievementFirstOpen; }
		set { AchievementFirstOpen = value; }
	}

	public int missionFirstOpen
	{
		get { return MissionFirstOpen; }
		set { MissionFirstOpen = value; }
	}

	public int dailyFirstOpen
	{
		get { return DailyFirstOpen; }
		set { DailyFirstOpen = value; }
	}





	public int[] dailyGiftClick
	{
		get{return DailyGiftClick;}
		set{DailyGiftClick = value;}
	}
	
	public int[] dailyGiftBuy
	{
		get{return DailyGiftBuy;}
		set{DailyGiftBuy = value;}
	}

	public int[] dailyGiftBuySuccess
	{
		get{return DailyGiftBuySuccess;}
		set{DailyGiftBuySuccess = value;}
	}





	public int[] reviveClickDiamond
	{
		get{return ReviveClickDiamond;}
		set{ReviveClickDiamond = value;}
	}

	public int[] reviveBuyDiamond
	{
		get{return ReviveBuyDiamond;}
		set{ReviveBuyDiamond = value;}
	}



	public int[] clickDiamond
	{
		get{return ClickDiamond;}
		set{ClickDiamond = value;}
	}

	public int[] buyDiamond
	{
		get{return BuyDiamond;}
		set{BuyDiamond = value;}
	}





	public int[] clickCoin
	{
		get{return ClickCoin;}
		set{ClickCoin = value;}
	}

	public int[] buyCoin
	{
		get{return BuyCoin;}
		set{BuyCoin = value;}
	}



	public int[] vrFirstEntry
	{
		get{return VrFirstEntry;}
		set{VrFirstEntry = value;}
	}

	public int[] vrFirstFinish
	{
		get{return VrFirstFinish;}
		set{VrFirstFinish = value;}
	}


	/// <summary>
	/// Created once, when the type is initialised, with every int at zero and every array null.
	/// </summary>
	static GamePermanentData Data = new GamePermanentData();


	/// <summary>
	/// Returns the same instance on every call, so all callers read and write the one object that
	/// the static store and load methods work on.
	/// </summary>
	public static GamePermanentData GetGameDataObject()
	{
		return Data;
	}
	
	
	/// <summary>
	/// Copies each field into PlayerPrefs under its key: ints directly and arrays as text from
	/// ArrayToString. The order of the writes does not matter, because each key is independent. Any
	/// null array makes ArrayToString throw partway through, after some keys have already been
	/// written. For that reason this must follow a GetPermanentData call, which allocates every
	/// array.
	/// </summary>
	public static void StorePermanentData()
	{
		PlayerPrefs.SetInt("PayType" , Data.PayType);

		PlayerPrefs.SetInt("MusicOn", Data.MusicOn) ;
		PlayerPrefs.SetInt("SoundOn" , Data.SoundOn);

		PlayerPrefs.SetInt("PlayerGoldCoin" , Data.PlayerGoldCoins);
		PlayerPrefs.SetInt("PlayerPowerChunk", Data.PlayerPowerChunk);
		// The key here is "CarsAttribute"; GetPermanentData reads the same key back into
		// CarUpgradeData.
		PlayerPrefs.SetString("CarsAttribute" , ArrayToString(Data.CarUpgradeData));

		PlayerPrefs.SetInt("PlayerGoldCup", Data.PlayerGoldCups);

		PlayerPrefs.SetString("CarsUnLock" , ArrayToString(Data.CarsUnLock));
		PlayerPrefs.SetInt("CarIndex" , Data.CarIndex);
		PlayerPrefs.SetString("LevelLock" , ArrayToString(Data.LevelLock));
		PlayerPrefs.SetString("LevelStars" , ArrayToString(Data.LevelStars));
		
		//道具相关
		PlayerPrefs.SetInt("MagTimes" , Data.MagTimes);
		PlayerPrefs.SetInt("FuelBottles", Data.FuelBottles);

		PlayerPrefs.SetString("MissionProgress" , ArrayToString(Data.MissionProgress));
		PlayerPrefs.SetString("MissionState" , ArrayToString(Data.MissionState));
		PlayerPrefs.SetString("MissionQueue" , ArrayToString(Data.MissionQueue));
		PlayerPrefs.SetString("AchievementProgress" , ArrayToString(Data.AchievementProgress));
		PlayerPrefs.SetString("AchievementState" , ArrayToString(Data.AchievementState));
		
		PlayerPrefs.SetString("CarsGoldCup" , ArrayToString(Data.CarsGoldCup));
		
		PlayerPrefs.SetString("DoubleCoinTime" , ArrayToString(Data.DoubleCoinTime));
		PlayerPrefs.SetInt("CoinRate" , Data.CoinRate);

		
		PlayerPrefs.SetString("LastSignInTime" , ArrayToString(Data.LastSignInTime));
		PlayerPrefs.SetString("FirstSignInTime" , ArrayToString(Data.FirstSignInTime));
		PlayerPrefs.SetInt("SignInTimes" , Data.SignInTimes);
		PlayerPrefs.SetInt("NewGoldCup" , Data.NewGoldCup);
		PlayerPrefs.SetInt("BuyedFirstGift" , Data.BuyedFirstGift);
		
		
		PlayerPrefs.SetInt("Notification" , Data.Notification);
		
		PlayerPrefs.SetInt("UnlockMaxLevel" , Data.UnlockMaxLevel);
		
		PlayerPrefs.SetInt("SignInDays" , Data.SignInDays);
		
		PlayerPrefs.SetString("DailyFirstSignInTime" , ArrayToString(Data.DailyFirstSignInTime));
		
		PlayerPrefs.SetInt("BuyedDailyGift" , Data.BuyedDailyGift);
		
		PlayerPrefs.SetInt("GetOutTimes" , Data.GetOutTimes);
		PlayerPrefs.SetInt("EmptyFuelTimes" , Data.EmptyFuelTimes);


		PlayerPrefs.SetString("FirstOpen" , ArrayToString(Data.FirstOpen));
		PlayerPrefs.SetString("FirstEnter" , ArrayToString(Data.FirstEnter));

		PlayerPrefs.SetString("BuyFuelTimes" , ArrayToString(Data.BuyFuelTimes));
		PlayerPrefs.SetString("BuyProtectionTimes" , ArrayToString(Data.BuyProtectionTimes));

		PlayerPrefs.SetString("UseFuelTimes" , ArrayToString(Data.UseFuelTimes));
		PlayerPrefs.SetString("UseProtectionTimes" , ArrayToString(Data.UseProtectionTimes));


		PlayerPrefs.SetString("AchievementRefleshTimes" , ArrayToString(Data.AchievementRefleshTimes));


		PlayerPrefs.SetInt("ClickMoreGameTimes" , Data.ClickMoreGameTimes);


		PlayerPrefs.SetString("MissionCompleteTimes" , ArrayToString(Data.MissionCompleteTimes));


		PlayerPrefs.SetInt("EnterGameTimes" , Data.EnterGameTimes);
		PlayerPrefs.SetInt("ClickPlayTimes" , Data.ClickPlayTimes);

		PlayerPrefs.SetInt("LevelOnePassCurve" , Data.LevelOnePassCurve);

		PlayerPrefs.SetInt("FirstLevelDragUpTimes" , Data.FirstLevelDragUpTimes);
		PlayerPrefs.SetInt("SecondLevelDragUpTimes" , Data.SecondLevelDragUpTimes);

		PlayerPrefs.SetInt("SlowDown" , Data.SlowDown);


		PlayerPrefs.SetInt("PassFirstCurve" , Data.PassFirstCurve);
		PlayerPrefs.SetInt("NoPassFirstCurve" , Data.NoPassFirstCurve);
		PlayerPrefs.SetInt("FirstCurveRevive" , Data.FirstCurveRevive);

		PlayerPrefs.SetInt("PassSecondCurve" , Data.PassSecondCurve);
		PlayerPrefs.SetInt("NoPassScondCurve" , Data.NoPassScondCurve);
		PlayerPrefs.SetInt("SecondCurveRevive" , Data.SecondCurveRevive);


		PlayerPrefs.SetInt("ChangeRail" , Data.ChangeRail);
		PlayerPrefs.SetInt("TapShield" , Data.TapShield);

		PlayerPrefs.SetString("GiftClick" , ArrayToString(Data.GiftClick));
		PlayerPrefs.SetString("GiftClickBuy" , ArrayToString(Data.GiftClickBuy));

		PlayerPrefs.SetInt("RollercoasterFirstOpen" , Data.RollercoasterFirstOpen);
		PlayerPrefs.SetInt("AchievementFirstOpen" , Data.AchievementFirstOpen);
		PlayerPrefs.SetInt("MissionFirstOpen" , Data.MissionFirstOpen);
		PlayerPrefs.SetInt("DailyFirstOpen" , Data.DailyFirstOpen);

		PlayerPrefs.SetString("DailyGiftClick" , ArrayToString(Data.DailyGiftClick));
		// The DailyGiftBuy array is saved under the key "DailyGiftClickBuy", and the load uses
		// that same key.
		PlayerPrefs.SetString("DailyGiftClickBuy" , ArrayToString(Data.DailyGiftBuy));
		PlayerPrefs.SetString("DailyGiftBuySuccess" , ArrayToString(Data.DailyGiftBuySuccess));


		PlayerPrefs.SetString("ReviveClickDiamond" , ArrayToString(Data.ReviveClickDiamond));
		PlayerPrefs.SetString("ReviveBuyDiamond" , ArrayToString(Data.ReviveBuyDiamond));


		PlayerPrefs.SetString("ClickDiamond" , ArrayToString(Data.ClickDiamond));
		PlayerPrefs.SetString("BuyDiamond" , ArrayToString(Data.BuyDiamond));


		PlayerPrefs.SetString("ClickCoin" , ArrayToString(Data.ClickCoin));
		PlayerPrefs.SetString("BuyCoin" , ArrayToString(Data.BuyCoin));


		PlayerPrefs.SetString("VrFirstEntry" , ArrayToString(Data.VrFirstEntry));
		PlayerPrefs.SetString("VrFirstFinish" , ArrayToString(Data.VrFirstFinish));


	}
	

	
	/// <summary>
	/// Writes each element in decimal followed by an underscore, so every value is terminated and
	/// not just separated. For example, {3, 0, 12} becomes "3_0_12_", and an empty array gives an
	/// empty string. GetArrayDataFromString relies on that trailing underscore to commit the last
	/// value.
	/// </summary>
	static string ArrayToString(int[] Array)
	{
		System.Text.StringBuilder ResultString = new System.Text.StringBuilder(string.Empty);
		// Sizes the buffer for one digit plus one separator per element, plus one spare. For 40
		// entries that is 81 characters. Longer values just make the StringBuilder grow.
		ResultString.Capacity = Array.Length * 2 + 1;
		for(int i = 0 ; i < Array.Length ; i++)
		{
			ResultString.Append(Array[i]);
			ResultString.Append("_");
		}
		return ResultString.ToString();
	}
	
	
	
		/// <summary>
		/// Refreshes the shared instance from PlayerPrefs. Ints are read directly; a missing key
		/// yields 0. Each array is allocated only if it is still null, then filled in place from
		/// its saved string. A second call therefore reuses the existing arrays and overwrites only
		/// the positions present in the saved text, leaving later positions as they were. The null
		/// checks test only the first array of each group, so the whole group is allocated only
		/// when that first array is null.
		/// </summary>
		public static void GetPermanentData()
		{
			Data.PayType = PlayerPrefs.GetInt("PayType");

			Data.MusicOn = PlayerPrefs.GetInt("MusicOn");
			Data.SoundOn = PlayerPrefs.GetInt("SoundOn");

			Data.PlayerGoldCoins = PlayerPrefs.GetInt("PlayerGoldCoin");
			Data.PlayerPowerChunk = PlayerPrefs.GetInt("PlayerPowerChunk");

			// Allocating only when null keeps any array a caller already holds valid across
			// reloads, since the same object is refilled.
			if (Data.CarUpgradeData == null)
			{
					Data.CarUpgradeData = new int[40];
			}
			// A key that was never saved reads back as a string with no characters, so the
			// parser's loop does not run and the array keeps its zeros.
			GetArrayDataFromString(Data.CarUpgradeData , PlayerPrefs.GetString("CarsAttribute"));
		
			if (Data.CarsUnLock == null)
			{
					Data.CarsUnLock = new int[10];
			}
			GetArrayDataFromString(Data.CarsUnLock , PlayerPrefs.GetString("CarsUnLock"));
			Data.CarIndex = PlayerPrefs.GetInt("CarIndex");

			Data.PlayerGoldCups = PlayerPrefs.GetInt("PlayerGoldCup");
			Data.NewGoldCup = PlayerPrefs.GetInt("NewGoldCup");
		
			// Only LevelLock is tested, but LevelStars is allocated in the same branch. If
			// LevelStars were set to null on its own while LevelLock was not, the parse on the
			// next line would receive a null array.
			if (Data.LevelLock == null)
		{
			Data.LevelLock = new int[60];
			Data.LevelStars = new int[60];
		}
		GetArrayDataFromString(Data.LevelLock , PlayerPrefs.GetString("LevelLock"));
		GetArrayDataFromString(Data.LevelStars , PlayerPrefs.GetString("LevelStars"));
		
		
		 Data.FuelBottles = PlayerPrefs.GetInt("FuelBottles");
		 Data.MagTimes = PlayerPrefs.GetInt("MagTimes");

		if (Data.MissionState == null)
		{
			
			Data.MissionState = new int[10];
			Data.MissionProgress = new int[10];
			Data.MissionQueue = new int[3];
		}
		GetArrayDataFromString(Data.MissionState , PlayerPrefs.GetString("MissionState"));
		GetArrayDataFromString(Data.MissionProgress , PlayerPrefs.GetString("MissionProgress"));
		GetArrayDataFromString(Data.MissionQueue , PlayerPrefs.GetString("MissionQueue"));
	
		if (Data.AchievementProgress == null)
		{
			Data.AchievementProgress = new int[9];
			Data.AchievementState = new int[9];
		}
		GetArrayDataFromString(Data.AchievementProgress , PlayerPrefs.GetString("AchievementProgress"));
		// Passing the achievementState property instead of the field gives the same array, because
		// the getter returns the field.
		GetArrayDataFromString(Data.achievementState , PlayerPrefs.GetString("AchievementState"));

		if (Data.CarsGoldCup == null)
		{
			Data.CarsGoldCup = new int[10];
		}
		GetArrayDataFromString(Data.CarsGoldCup , PlayerPrefs.GetString("CarsGoldCup"));
		
		if (Data.DoubleCoinTime == null)
		{
			Data.DoubleCoinTime = new int[6];
		}
		GetArrayDataFromString(Data.DoubleCoinTime , PlayerPrefs.GetString("DoubleCoinTime"));
		Data.CoinRate = PlayerPrefs.GetInt("CoinRate");


		if (Data.LastSignInTime == null)
		{
			Data.LastSignInTime = new int[6];
		}
		GetArrayDataFromString(Data.LastSignInTime , PlayerPrefs.GetString("LastSignInTime"));
		Data.SignInTimes = PlayerPrefs.GetInt("SignInTimes");
		
		if (Data.FirstSignInTime == null)
		{
				Data.FirstSignInTime = new int[6];
		}
		GetArrayDataFromString(Data.FirstSignInTime , PlayerPrefs.GetString("FirstSignInTime"));
		Data.BuyedFirstGift = PlayerPrefs.GetInt("BuyedFirstGift");
		
		Data.Notification = PlayerPrefs.GetInt("Notification");
		
		Data.UnlockMaxLevel = PlayerPrefs.GetInt("UnlockMaxLevel");
		
		Data.SignInDays = PlayerPrefs.GetInt("SignInDays");
		if (Data.DailyFirstSignInTime == null)
		{
				Data.DailyFirstSignInTime = new int[6];
		}
		GetArrayDataFromString(Data.DailyFirstSignInTime , PlayerPrefs.GetString("DailyFirstSignInTime"));
		Data.BuyedDailyGift = PlayerPrefs.GetInt("BuyedDailyGift");
		
		Data.GetOutTimes = PlayerPrefs.GetInt("GetOutTimes");
		Data.EmptyFuelTimes = PlayerPrefs.GetInt("EmptyFuelTimes");

		// This single null test decides the allocation of ten arrays. The sizes chosen here also
		// cap how many saved entries each one can accept.
		if (Data.FirstEnter == null)
		{
			Data.FirstEnter = new int[60];
			Data.FirstOpen = new int[60];
			Data.BuyProtectionTimes = new int[60];
			Data.BuyFuelTimes = new int[60];
			Data.UseFuelTimes = new int[60];
			Data.UseProtectionTimes = new int[60];
			Data.AchievementRefleshTimes = new int[9];
			Data.MissionCompleteTimes = new int[5];
			Data.GiftClick = new int[60];
			Data.GiftClickBuy = new int[60];

		}
		GetArrayDataFromString(Data.FirstOpen , PlayerPrefs.GetString("FirstOpen"));
		GetArrayDataFromString(Data.FirstEnter , PlayerPrefs.GetString("FirstEnter"));

		GetArrayDataFromString(Data.BuyFuelTimes , PlayerPrefs.GetString("BuyFuelTimes"));
		GetArrayDataFromString(Data.BuyProtectionTimes , PlayerPrefs.GetString("BuyProtectionTimes"));

		GetArrayDataFromString(Data.UseFuelTimes , PlayerPrefs.GetString("UseFuelTimes"));
		GetArrayDataFromString(Data.UseProtectionTimes , PlayerPrefs.GetString("UseProtectionTimes"));

		GetArrayDataFromString(Data.AchievementRefleshTimes , PlayerPrefs.GetString("AchievementRefleshTimes"));
		Data.ClickMoreGameTimes = PlayerPrefs.GetInt("ClickMoreGameTimes");

		GetArrayDataFromString(Data.MissionCompleteTimes , PlayerPrefs.GetString("MissionCompleteTimes"));

		Data.EnterGameTimes = PlayerPrefs.GetInt("EnterGameTimes");
		Data.ClickPlayTimes = PlayerPrefs.GetInt("ClickPlayTimes");

		Data.LevelOnePassCurve = PlayerPrefs.GetInt("LevelOnePassCurve");

		Data.FirstLevelDragUpTimes = PlayerPrefs.GetInt("FirstLevelDragUpTimes");
		Data.SecondLevelDragUpTimes = PlayerPrefs.GetInt("SecondLevelDragUpTimes");

		Data.SlowDown = PlayerPrefs.GetInt("SlowDown");


		Data.PassFirstCurve = PlayerPrefs.GetInt("PassFirstCurve");
		// Goes through the noPassFirstCurve property setter, which assigns the NoPassFirstCurve
		// field.
		Data.noPassFirstCurve = PlayerPrefs.GetInt("NoPassFirstCurve");
		Data.FirstCurveRevive = PlayerPrefs.GetInt("FirstCurveRevive");

		Data.PassSecondCurve = PlayerPrefs.GetInt("PassSecondCurve");
		Data.NoPassScondCurve = PlayerPrefs.GetInt("NoPassScondCurve");
		Data.SecondCurveRevive = PlayerPrefs.GetInt("SecondCurveRevive");

		Data.ChangeRail = PlayerPrefs.GetInt("ChangeRail");
		Data.TapShield = PlayerPrefs.GetInt("TapShield");

		GetArrayDataFromString(Data.GiftClick , PlayerPrefs.GetString("GiftClick"));
		GetArrayDataFromString(Data.GiftClickBuy , PlayerPrefs.GetString("GiftClickBuy"));


		Data.RollercoasterFirstOpen = PlayerPrefs.GetInt("RollercoasterFirstOpen");
		Data.AchievementFirstOpen = PlayerPrefs.GetInt("AchievementFirstOpen");
		Data.MissionFirstOpen = PlayerPrefs.GetInt("MissionFirstOpen");
		Data.DailyFirstOpen = PlayerPrefs.GetInt("DailyFirstOpen");


		if (Data.DailyGiftClick == null)
		{
			Data.DailyGiftClick = new int[60];
			Data.DailyGiftBuy = new int[60];
			Data.DailyGiftBuySuccess = new int[60];
		}

		GetArrayDataFromString(Data.DailyGiftClick , PlayerPrefs.GetString("DailyGiftClick"));
		// Reads the "DailyGiftClickBuy" key, matching the key that StorePermanentData writes for
		// DailyGiftBuy.
		GetArrayDataFromString(Data.DailyGiftBuy , PlayerPrefs.GetString("DailyGiftClickBuy"));
		GetArrayDataFromString(Data.DailyGiftBuySuccess , PlayerPrefs.GetString("DailyGiftBuySuccess"));


		if (Data.ReviveClickDiamond == null)
		{
			Data.ReviveClickDiamond = new int[60];
			Data.ReviveBuyDiamond = new int[60];
		}

		GetArrayDataFromString(Data.ReviveClickDiamond , PlayerPrefs.GetString("ReviveClickDiamond"));
		GetArrayDataFromString(Data.ReviveBuyDiamond , PlayerPrefs.GetString("ReviveBuyDiamond"));


		if (Data.ClickDiamond == null)
		{
			Data.ClickDiamond = new int[60];
			Data.BuyDiamond = new int[60];
			Data.ClickCoin = new int[60];
			Data.BuyCoin = new int[60];
		}

		GetArrayDataFromString(Data.ClickDiamond , PlayerPrefs.GetString("ClickDiamond"));
		GetArrayDataFromString(Data.BuyDiamond , PlayerPrefs.GetString("BuyDiamond"));

		GetArrayDataFromString(Data.ClickCoin , PlayerPrefs.GetString("ClickCoin"));
		GetArrayDataFromString(Data.BuyCoin , PlayerPrefs.GetString("BuyCoin"));


		if (Data.VrFirstEntry == null)
		{
			Data.VrFirstEntry = new int[60];
			Data.VrFirstFinish = new int[60];
		}

		GetArrayDataFromString(Data.VrFirstEntry , PlayerPrefs.GetString("VrFirstEntry"));
		GetArrayDataFromString(Data.VrFirstFinish , PlayerPrefs.GetString("VrFirstFinish"));



	}
	
	/// <summary>
	/// Parses text in the format ArrayToString produces, writing values into DataArray from index 0
	/// upward. It builds each number digit by digit and commits it when an underscore arrives.
	/// Tracing "12_3_": '1' gives 1, then '2' gives 12, then '_' stores 12 at index 0 and resets.
	/// Next, '3' gives 3 and '_' stores it at index 1. Digits after the last underscore are never
	/// stored.
	/// </summary>
	static void GetArrayDataFromString(int[] DataArray , string StringData)
	{
		int DataIndex = 0;
		int StringDataNumber = 0;
		// A null StringData would throw here. An empty one skips the loop and leaves DataArray
		// unchanged.
		for (int i = 0; i < StringData.Length; i++)
		{
			if (StringData[i].Equals('_'))
			{
				// There must be no more underscore-terminated values than DataArray.Length. One
				// more value makes this line throw IndexOutOfRangeException, and the entries
				// parsed before it are already written.
				DataArray[DataIndex] = StringDataNumber;
				DataIndex++;
				StringDataNumber = 0;
			} else
			{
				// Subtracting 48, the character code of '0', turns a digit character into its
				// value. Shifting the running total one decimal place then adds that digit, so
				// "4", "0", "7" give 4, 40 and 407.
				StringDataNumber = (StringDataNumber * 10) + (StringData[i] - 48);
			}
		}
	}
}
