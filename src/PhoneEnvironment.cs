/*
 * Sets two static flags once at Awake for other code to read: IsPhoneBad, and whether any network
 * is reachable.
 */
using UnityEngine;

public class PhoneEnvironment : MonoBehaviour {
    public static bool IsPhoneBad;
    public static bool IsPhoneNetWorking;
    void Awake()
    {
        PhoneQuality();
        IsNetWorking();
    }

    void IsNetWorking()
    {
        IsPhoneNetWorking = true;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            IsPhoneNetWorking = false;
        }
    }

    void PhoneQuality()
    {
        IsPhoneBad = false;
        // Memory under 500 MB, or under 850 MB with a screen at least 1024 pixels tall, sets the
        // flag; for example, 768 MB at 1280 pixels high.
        if (SystemInfo.systemMemorySize < 500)
        {
            IsPhoneBad = true;
        }
        else
        {
            if (SystemInfo.systemMemorySize < 850 && Screen.height >= 1024)
            {
                IsPhoneBad = true;
            }
        }
    }
}
