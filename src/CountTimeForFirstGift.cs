/*
 * Decides which timed gift offer is active and shows its remaining time as a countdown. Start
 * picks giftType 0 when the first gift is unbought and less than two days have passed since
 * firstSignInTime. Otherwise it picks 1 when the daily gift is unbought and less than an hour has
 * passed since dailyFirstSignInTime; failing both, it picks -1 and hides the object. Each
 * FixedUpdate recomputes the seconds left from the clock and writes the formatted text to both the
 * label and the shared giftLeftTime. When the time runs out or the gift is bought, it hides itself
 * and sets giftType to -1.
 */
using UnityEngine;
using System;
using System.Text;
//这个类实现的功能是：根据玩家首次登录的时间提供相应的虚拟道具礼品，并且开始倒计时，倒计时到0之后赠品没有了
public class CountTimeForFirstGift : MonoBehaviour {

    GamePermanentData UIPermanentData;
    GameTemporaryData UIData;

    /// <summary>
    /// Two days in seconds, 172800.
    /// </summary>
    const int SecondDayGiftTotalTime = 60*60*24*2;    
    /// <summary>
    /// One hour in seconds, 3600.
    /// </summary>
    const int DailyGiftTotalTime = 60*60*1;           

    StringBuilder TimeText = new StringBuilder();
    public UILabel MyLabel;

    // Use this for initialization
    void Start () {
        UIPermanentData = GamePermanentData.GetGameDataObject();
        UIData          = GameTemporaryData.GetGameDataObject();

        // The first-gift window is checked first, so it takes priority when both offers are open.
        if (UIPermanentData.buyedFirstGift != 1 && GetLeftTime(SecondDayGiftTotalTime, UIPermanentData.firstSignInTime) > 0)
        {
            UIData.giftType = 0;
        }
        else if (UIPermanentData.buyedDailyGift != 1 && GetLeftTime(DailyGiftTotalTime, UIPermanentData.dailyFirstSignInTime) > 0)
        {
            UIData.giftType = 1;
        }
        else
        {
            UIData.giftType = -1;
            NGUITools.SetActive(gameObject, false);
        }

        // The builder is reused on every display; ShowLeftTime empties it after each use.
        TimeText.Capacity = 20;
	}
	
	void FixedUpdate () {
        

        if (UIData.giftType == 0)
        {
            SecondDayGiftTimeTips();
        }
        else if (UIData.giftType == 1)
        {
            DailyGiftTimeTips();
        }
        else
        {
            NGUITools.SetActive(gameObject, false);
        }
	}

    void SecondDayGiftTimeTips()
    {
        //时间结束
        int LeftTime = GetLeftTime(SecondDayGiftTotalTime, UIPermanentData.firstSignInTime);
        // A purchase ends the countdown just as expiry does, even if time remains.
        if (LeftTime <= 0 || UIPermanentData.buyedFirstGift == 1)
        {
            NGUITools.SetActive(gameObject, false);
            UIData.giftLeftTime = "00:00:00";
            UIData.giftType = -1;
        }
        else
        {
            ShowLeftTime(LeftTime);
        }
    }

    void DailyGiftTimeTips()
    {
        //时间结束
        int LeftTime = GetLeftTime(DailyGiftTotalTime, UIPermanentData.dailyFirstSignInTime);
        if (LeftTime <= 0 || UIPermanentData.buyedDailyGift == 1)
        {
            NGUITools.SetActive(gameObject, false);
            UIData.giftLeftTime = "00:00:00";
            UIData.giftType = -1;
        }
        else
        {
            ShowLeftTime(LeftTime);
        }
    }

    /// <summary>
    /// TimeArray holds year, month, day, hour, minute and second, in that order. It needs at least
    /// six entries forming a valid date, or the DateTime constructor throws.
    /// </summary>
    int GetLeftTime(int TotalTime,int[] TimeArray)
    {
        DateTime currentTime = DateTime.Now;
        DateTime shouRuTime = new DateTime(TimeArray[0], TimeArray[1], TimeArray[2],
            TimeArray[3], TimeArray[4], TimeArray[5]);//取得第一次登录时间

        // Both times are local. Elapsed time is truncated to whole seconds: 3000.7 s into the 3600
        // s window leaves 600. The result goes negative once the window has passed.
        TimeSpan timeSpan = currentTime.Subtract(shouRuTime);

        //还有剩余多少时间
        return TotalTime - (int)timeSpan.TotalSeconds;
    }

    void ShowLeftTime(int LeftTime)
    {
        int time = LeftTime;
        // Splits the total into hours, minutes and seconds. For example, 3725 gives 1 h with 125
        // left over, then 2 min and 5 s, shown as 01:02:05. Hours are not wrapped at 24, so the
        // two-day offer can read up to 48:00:00.
        int hour = time / 3600;
        time -= 3600 * (time / 3600);
        int min = time / 60;
        time -= 60 * (time / 60);
        int sec = time;
        
        if (hour < 10)
            TimeText.Append("0");

        TimeText.Append(hour);
        TimeText.Append(":");
        if (min < 10)
            TimeText.Append("0");

        TimeText.Append(min);
        TimeText.Append(":");

        if (sec < 10)
            TimeText.Append("0");

        TimeText.Append(sec);
        MyLabel.text = TimeText.ToString();

        UIData.giftLeftTime = MyLabel.text;
        // Without this clear, each call would append to the previous text.
        TimeText.Remove(0, TimeText.Length);
    }
}
