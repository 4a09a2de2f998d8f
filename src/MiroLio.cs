/*
 * Grants the purchase recorded in the permanent data's payType. Types 0 to 5 add coins, 6 to 11
 * add power chunks, and 12 and 13 are gift bundles. It then logs analytics events, flagging the
 * first purchase per unlocked level, and resets the pay type to -1 in both places.
 */
using UnityEngine;

public class MiroLio
{
    public static bool PaySuccess = false;

    public static int PayType = -1;
    /// <summary>
    /// These are price labels for analytics: index 0 to 5 matches coin types 0 to 5, and, after
    /// subtracting six, power-chunk types 6 to 11.
    /// </summary>
    public static string[] MoneyType = 
    {
        "1.99", "4.99", "9.99", "19.99", "49.99", "99.99"
    };

    public static void AddGameCoin()
    {
        GameTemporaryData tempData = GameTemporaryData.GetGameDataObject();
        GamePermanentData permaData = GamePermanentData.GetGameDataObject();

        // The static copy drives both the switch and the logging branches below.
        PayType = permaData.payType;

        switch (PayType)
        {
            case 0:
                AddCoin(5000);
                break;
            case 1:
                AddCoin(13000);
                break;
            case 2:
                AddCoin(30000);
                break;
            case 3:
                AddCoin(65000);
                break;
			case 4:
				AddCoin(170000);
				break;
			case 5:
				AddCoin(350000);
				break;
            case 6:
                AddGold(50);
                break;
            case 7:
                AddGold(130);
                break;
            case 8:
                AddGold(300);
                break;
            case 9:
                AddGold(650);
                break;
            case 10:
                AddGold(1700);
                break;
            case 11:
                AddGold(3500);
                break;
            case 12:
                AddCoin(13000);
                AddGold(50);
                AddShield(5);
                AddFuel(5);

                Platform.FlurryLogEventMap("LTO", "LTO-2day_success", "level-" + permaData.unlockMaxLevel);

                // Bundle 12 marks both the first gift and the daily gift as bought.
                permaData.buyedFirstGift = 1;
                permaData.buyedDailyGift = 1;
                break;
            case 13:
                AddCoin(5000);
                AddGold(50);
                AddFuel(1);
                AddShield(2);

                // The per-level arrays are indexed by unlockMaxLevel minus one, so level 1 uses
                // slot 0, and each level's success event is logged only once.
                if (permaData.dailyGiftBuySuccess[permaData.unlockMaxLevel - 1] == 0)
                {
                    Platform.FlurryLogEventMap("LTO", "LTO-everyday_success", "level-" + permaData.unlockMaxLevel);
                    permaData.dailyGiftBuySuccess[permaData.unlockMaxLevel - 1] = 1;
                }

                permaData.buyedDailyGift = 1;
                break;

            default:
                Debug.Log("Error");
                break;
        }
        // Bundles 12 and 13 fall outside both ranges and skip store logging; as an example,
        // PayType 8 logs MoneyType[2], the 9.99 label.
        if (PayType >= 0 && PayType <= 5)
        {
            Platform.FlurryLogEventMap("store", "coinsBuy-finish", MoneyType[PayType]);
            if (permaData.buyCoin[permaData.unlockMaxLevel - 1] == 0)
            {
                Platform.FlurryLogEventMap("store", "coinsBuy-finish-lv", "level-" + permaData.unlockMaxLevel);
                permaData.buyCoin[permaData.unlockMaxLevel - 1] = 1;
            }
        }
        else if (PayType >= 0 && PayType <= 11)
        {
            // This branch is reached only for 6 to 11, since 0 to 5 took the first branch, and the
            // offset of six reuses the coin price labels.
            Platform.FlurryLogEventMap("store", "diamond-finish", MoneyType[PayType - 6]);
            if (permaData.buyDiamond[permaData.unlockMaxLevel - 1] == 0)
            {
                Platform.FlurryLogEventMap("store", "diamond-finish-lv", "level-" + permaData.unlockMaxLevel);
                // The total event is logged with every first diamond purchase on a level; the
                // fromRevive event below is logged only when the store was opened from revive.
                Platform.FlurryLogEventMap("store", "diamond-finishFromRevive-lv", permaData.unlockMaxLevel + "-total");
                permaData.buyDiamond[permaData.unlockMaxLevel - 1] = 1;
            }

            if (tempData.jumpFromRevive == 1 && permaData.reviveBuyDiamond[permaData.unlockMaxLevel - 1] == 0)
            {
                permaData.reviveBuyDiamond[permaData.unlockMaxLevel - 1] = 1;
                Platform.FlurryLogEventMap("store", "diamond-finishFromRevive-lv", permaData.unlockMaxLevel + "-fromRevive");
            }
        }

        // Resetting both copies means a repeated call falls to the default case and grants
        // nothing.
        PayType = -1;
        permaData.payType = -1;
    }

    /// <summary>
    /// Each helper fetches the permanent data and adds to one counter: gold goes to
    /// playerPowerChunk, shield to magTimes, and fuel to fuelBottles.
    /// </summary>
    static void AddCoin(int Number)
    {
        GamePermanentData permaData = GamePermanentData.GetGameDataObject();
        permaData.playerGoldCoins += Number;
    }

    static void AddGold(int Number)
    {
        GamePermanentData permaData = GamePermanentData.GetGameDataObject();
        permaData.playerPowerChunk += Number;
    }

    static void AddShield(int Number)
    {
        GamePermanentData permaData = GamePermanentData.GetGameDataObject();
        permaData.magTimes += Number;
    }

    static void AddFuel(int Number)
    {
        GamePermanentData permaData = GamePermanentData.GetGameDataObject();
        permaData.fuelBottles += Number;
    }
}
