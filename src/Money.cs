/*
 * Shows the player's coin and power-chunk counts and rolls each label toward the stored value
 * instead of jumping. Start copies both values. Each FixedUpdate, MoneyAdjust moves the shown
 * number part of the way toward the stored value and writes the label only while they differ.
 */
using UnityEngine;

public class Money : MonoBehaviour {

    public UILabel CoinLabel;
    public UILabel PowerChunkLabel;

    int CurrentCoinNumber;
    int CurrentPowerChunkNumber;

    GamePermanentData PermanentData;
	// Use this for initialization
	void Start () {
        PermanentData = GamePermanentData.GetGameDataObject();
        CurrentCoinNumber = PermanentData.playerGoldCoins;
        CurrentPowerChunkNumber = PermanentData.playerPowerChunk;
        CoinLabel.text = PermanentData.playerGoldCoins.ToString();
        PowerChunkLabel.text = PermanentData.playerPowerChunk.ToString();
	}
	
	void FixedUpdate () {
        MoneyAdjust(ref CurrentCoinNumber, PermanentData.playerGoldCoins, CoinLabel);
        MoneyAdjust(ref CurrentPowerChunkNumber, PermanentData.playerPowerChunk, PowerChunkLabel);
	}

    void MoneyAdjust(ref int Current, int Target, UILabel Label)
    {
        if (Current == Target)
            return;

        if (Current < Target)
        {
            // The step is a fifth of the gap plus one, so it always moves at least 1. Going from 0
            // to 100 shows 21, 37, 50 and so on, then clamps at the target.
            Current = Current + ((Target - Current) / 5 + 1);
            if (Current >= Target)
                Current = Target;
        }
        else
        {
            Current = Current - ((Current - Target) / 5 + 1);
            if (Current <= Target)
                Current = Target;
        }

        Label.text = Current.ToString();
    }
}
