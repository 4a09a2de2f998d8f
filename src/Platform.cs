/*
 * Bridges the Unity game to its Android host activity and keeps a single Platform object alive
 * across scenes. Awake settles the singleton, then Init caches the UnityPlayer's current activity
 * in a static field. Every static wrapper below forwards to a Java method on that activity only
 * when the field is set, and otherwise returns a fixed fallback. Because Init leaves the activity
 * null in debug builds, those calls quietly do nothing there. The host reports purchases and
 * closed full-screen views through two instance methods that fan out to registered delegates,
 * while three static tables describe the purchasable packs and a coroutine saves screenshots to
 * disk.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

public class Platform : MonoBehaviour
{
    /// <summary>
    /// Multicast delegate that stays null until a listener registers, which is why both invoking
    /// methods null-check it first.
    /// </summary>
    private OnPurcasePackageSuccess onPurcasePackageSuccess;
    private OnFullSCreenExitClosedListener onFullSCreenExitClosed;
    /// <summary>
    /// Backing field for Instance, set by whichever of Awake or the Instance getter runs first, and
    /// cleared again in OnApplicationQuit.
    /// </summary>
    static Platform _instance;
    /// <summary>
    /// Static, like currentActivity, so the static wrappers can reach the activity without needing
    /// an instance.
    /// </summary>
    public static AndroidJavaClass jc;
    /// <summary>
    /// Null in debug builds and before Init runs; each wrapper tests it first and falls back to a
    /// default value.
    /// </summary>
    public static AndroidJavaObject currentActivity;

    /// <summary>
    /// Twelve product ids: six coin packs, then six gold packs at the same six price suffixes.
    /// </summary>
    public static string[] coinSkus = {
	   "coin_199",
        "coin_499",

        "coin_999",

        "coin_1999",

        "coin_4999",

        "coin_9999",

        "gold_199",
        "gold_499",

        "gold_999",

        "gold_1999",

        "gold_4999",

        "gold_9999"
	};

    /// <summary>
    /// Twelve amounts in the same index order as coinSkus, so index 1 lines up coin_499 with 13000
    /// and index 7 lines up gold_499 with the same 13000.
    /// </summary>
    public static int[] coinCount = new int[]
    {
        5000,
        13000,
        30000,
        65000,
        170000,
        350000,
        5000,
        13000,
        30000,
        65000,
        170000,
        350000
    };

    /// <summary>
    /// Also twelve entries in coinSkus order; only indexes 0 and 6, the two 199 packs, are false.
    /// </summary>
    public static bool[] adsFree = new bool[]
    {
        false,
        true,
        true,
        true,
        true,
        true,

        false,

        true,
        true,
        true,
        true,
        true
    };



    /// <summary>
    /// Uses += so several listeners can subscribe; registering the same listener twice makes it run
    /// twice per purchase.
    /// </summary>
    public void RegisterOnPurchaseListener(OnPurcasePackageSuccess listener) {
        onPurcasePackageSuccess += listener;
    }

    public void RegisterFullScreenExitClosedListener(OnFullSCreenExitClosedListener action) {
        onFullSCreenExitClosed += action;
    }

    /// <summary>
    /// A null id is dropped before any listener runs or coins are added. For a non-null id, the
    /// listeners fire first, then MiroLio.AddGameCoin runs, and storing permanent data comes last,
    /// after both.
    /// </summary>
    public void OnPurchaseSuccess(String skuId) {
        Debug.Log("on purchase success: " + skuId);
        if (skuId == null) {
            return;
        }

        if (onPurcasePackageSuccess != null) {
            onPurcasePackageSuccess(skuId);
        }

        MiroLio.AddGameCoin();
        GamePermanentData.StorePermanentData();
    }

    /// <summary>
    /// Only relays the close event to registered listeners; no field in this class changes.
    /// </summary>
    public void HideFullScreenSmallFromAndroid() {
        Debug.Log("hide fullScreen small");
        if (onFullSCreenExitClosed != null) {
            onFullSCreenExitClosed();
        }
    }

    /// <summary>
    /// Lazy accessor that reuses a Platform already in the scene, or else builds a new GameObject
    /// carrying the component. AddComponent runs Awake at once, so Awake claims _instance before
    /// the getter assigns it again.
    /// </summary>
    public static Platform Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Platform)) as Platform;

                if (_instance == null)
                {
                    var go = new GameObject("Platform");
                    _instance = go.AddComponent<Platform>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }

    }

    /// <summary>
    /// The first Platform to wake keeps itself and survives scene loads. Any later copy destroys
    /// its own GameObject and returns before Init, so billing and orientation setup run only for
    /// the kept instance.
    /// </summary>
    void Awake()
    {
        if (Platform._instance == null)
        {
            Platform._instance = this; //this is were we are creating instance of object first time.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (Platform._instance != this)
            {
                Destroy(gameObject); //If we already have insatnce and another platform got created in scene, we need to destroy that, and continue with default one.
                return;
            }
        }


        //This is part of the singleton class [DontDestroyOnLoad(gameObject);] keeps the object staying around, 
        //even when new scenes are loaded. 
        //This is needed because gmae object transform/scope is limited to GameObject and its children, So Once the scene changes
        //there my be some child objects of the this actual object, coming from other scene, hence it won't be able to access all events.
        //So DontDestroyOnLoad, makes sure the same singleton can be accessed from across all scenes. So it can respond to event
        //the play scene, main metu scene. events. 

        Init();
        // Placed after Init because CreateBilling and GetPlatform both depend on currentActivity;
        // with it null, GetPlatform returns false and the game locks to portrait.
        CreateBilling();
        // A false result, including the no-activity fallback, picks portrait and stops
        // landscape-left autorotation; true picks landscape-left and stops portrait autorotation.
        if (!GetPlatform())
        {
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.autorotateToLandscapeLeft = false;
        }
        else
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.autorotateToPortrait = false;
        }
    }
    /// <summary>
    /// Fetches the activity through the UnityPlayer class's static currentActivity field, and the
    /// null check keeps a later call from replacing an activity that is already cached.
    /// </summary>
    void Init()
    {
        if (Debug.isDebugBuild) //This seems to return true for any Debuggable device using the SDK build for play store promotion publishing.
        {
            // Clearing the field sends every wrapper below down its fallback path for this build.
            currentActivity = null;
            return;
        }


        if (currentActivity == null)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }


    }

    public void CreateBilling()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalCreateBilling");
        }
    }


    /// <summary>
    /// The id is passed to the Java side unchanged as an int.
    /// </summary>
    public static void Billing(int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalBilling", id);
        }
    }

    public static void ShowFeatureView()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFeatureView");
        }
    }

    public static void HideFeatureView()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFeatureView");
        }
    }

    /// <summary>
    /// Returns false without an activity, so callers see the view as not ready.
    /// </summary>
    public static bool IsFullScreenSmallReady()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<Boolean>("internalIsFulScreenSmallReady");
        }
        return false;
    }

    public static bool IsFullScreenSmallShowing()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<Boolean>("internalIsFullScreenSmallShowing");
        }
        return false;
    }

    public static void ShowFullScreenExitSmall()
    {
        Debug.Log("Platform ShowFullScreenExitSmall >_<");
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFullScreenExitSmall");
        }
    }

    public static void ShowFullScreenSmall()
    {
        Debug.Log("Platform ShowFullScreenSmall >_<");
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFullScreenSmall");
        }
    }

    public static void HideFullScreenSmall()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFullScreenSmall");
        }
    }

    /// <summary>
    /// Without an activity this reports false, so such builds behave as if no ads-free state
    /// exists.
    /// </summary>
    public static bool IsAdsFree()
    {
        Debug.Log("Platform IsAdsFree >_<" + currentActivity);
        if (currentActivity != null)
        {
            return currentActivity.Call<Boolean>("internalIsAdsFree");
        }
        return false;
    }

    /// <summary>
    /// Sends a fixed true; this class offers no call that clears the flag.
    /// </summary>
    public static void SetAdsFree()
    {
        Debug.Log("Platform SetAdsFree >_<" + currentActivity);
        if (currentActivity != null)
        {
            currentActivity.Call("setAdsFree", true);
        }
    }

    /// <summary>
    /// -1 is the no-activity result, which callers have to tell apart from a real remaining time.
    /// </summary>
    public static long GetTimeLeft()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<long>("internalGetTimeLeft");
        }
        return -1;
    }

    public static void HideFakeLoading()
    {
        Debug.Log("Platform HideFaceLoading >_<" + currentActivity);
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFakeLoading");
        }
    }

    /// <summary>
    /// Same -1 fallback as GetTimeLeft when no activity is cached.
    /// </summary>
    public static long GetServerTime()
    {
        Debug.Log("Platform GetServerTime >_<");
        if (currentActivity != null)
        {
            return currentActivity.Call<long>("internalGetServerTime");
        }
        return -1;
    }

    public static void ShowMoreGames()
    {
        Debug.Log("Platform ShowMoreGames >_<");
        if (currentActivity != null)
        {
            currentActivity.Call("internalMoreGames");
        }
    }

    public static void Rating()
    {
        Debug.Log("Platform Rating >_<");
        if (currentActivity != null)
        {
            currentActivity.Call("internalRating");
        }
    }

    public static void FlurryLogEvent(string eventName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryLogEvent", eventName);
        }
    }

    public static void FlurryLogEventMap(string title, string name, string value)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryLogEventMap", title, name, value);
        }
    }

    /// <summary>
    /// -1 is returned without an activity, so a caller can tell it apart from a real count of zero.
    /// </summary>
    public static int GetBonusCount()
    {
        Debug.Log("Platform GetBonusCount >_<");
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("internalGetBonusCount");
        }
        return -1;
    }

    public static void SetBonusCount()
    {
        Debug.Log("Platform SetBonusCount >_<");
        if (currentActivity != null)
        {
            currentActivity.Call("internalSetBonusCount");
        }
    }

    /// <summary>
    /// Returns String.Empty rather than null when there is no activity.
    /// </summary>
    public static string GetPhoneModel()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<string>("getModel");
        }
        else
        {
            return String.Empty;
        }
    }

    public static void ShareImage(string imagePath, string text, int extraData)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("shareImage", imagePath, text, extraData);
        }
    }

    public static void ToastLong(string toastString)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("showToastLong", toastString);
        }
    }

    public static void ToastShort(string toastString)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("showToastShort", toastString);
        }
    }

    public static bool CheckNetworkAccess()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("CheckNetworkAccess");
        }
        return false;
    }

    public static void SetNotification()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalSetNotLoginFor24Hours");
        }
    }

    public static void CancelNotification()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalCancelNotLoginFor24Hours");
        }
    }

    public static bool GetPlatform()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("GetPlatform");
        }
        return false;
    }

    public static bool IsClickButton()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("IsClickButton");
        }

        return false;
    }

    /// <summary>
    /// Unlike the other boolean wrappers, the fallback here is true rather than false.
    /// </summary>
    public static Boolean GetController()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<Boolean>("getController");
        }

        return true;
    }

    /// <summary>
    /// The degree readers return 0 without an activity, so a caller cannot tell missing data from a
    /// real zero reading.
    /// </summary>
    public static float GetYDegree()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<float>("getYDegree");
        }
        return 0;
    }

    public static float GetXDegree()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<float>("getXDegree");
        }
        return 0;
    }

    /// <summary>
    /// -2 is the no-activity fallback for this int.
    /// </summary>
    public static int GetControllerState()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("getControllerState");
        }
        return -2;
    }

    public static void CloseGame()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("CloseGame");
        }
    }

    //for controller
    public static void SetVolumeClose()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("SetVolumeClose");
        }
    }
    public static void SetVolumeOpen()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("SetVolumeOpen");
        }
    }

    public static float GetZDegree()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<float>("getZDegree");
        }
        return 0;
    }

    public static void GoBackVrHome()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("GoBackVrHome");
        }
    }

    public static void VrCheck()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("VrCheck");
        }
    }

    public static int GetScreenInches()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("GetScreenInches");
        }
        return 0;
    }

    public static bool IsSupportDaydream()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("IsSupportDaydream");
        }
        return false;
    }

    /// <summary>
    /// Must be started as a coroutine. onStart runs before the wait, and the capture happens after
    /// the frame finishes rendering, because ReadPixels copies from the current render target and
    /// an earlier read could miss that frame's drawing.
    /// </summary>
    public IEnumerator TakeScreenshot(Action onStart, Action<string> onFinish)
    {
        if (onStart != null)
        {
            onStart();
        }
        yield return new WaitForEndOfFrame();

        Platform.ToastLong("Wait a moment, we are taking a photo..");

        var width = Screen.width;
        var height = Screen.height;
        // RGB24 with no mipmaps drops alpha, and the texture matches the screen size at the moment
        // of capture.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();
        // The texture is destroyed right after encoding because Texture2D objects hold engine
        // resources that are not freed just because the byte array outlives them.
        Destroy(tex);
        // ToFileTime counts 100-nanosecond ticks since 1601, so each capture gets a distinct
        // numeric name unless two land in the same tick.
        string imagePath = Application.persistentDataPath + "/" + DateTime.Now.ToFileTime().ToString() + ".png";
        // WriteAllBytes overwrites a file with the same name, and an exception here ends the
        // coroutine before onFinish runs.
        File.WriteAllBytes(imagePath, screenshot);

        if (onFinish != null)
        {
            // Hands back the full path, which suits the imagePath parameter of ShareImage.
            onFinish(imagePath);
        }
    }


    /// <summary>
    /// Schedules destruction of the GameObject and clears the static reference when the application
    /// quits.
    /// </summary>
    public void OnApplicationQuit()
    {
        Destroy(gameObject);
        _instance = null;
    }


}
/// <summary>
/// Delegate types behind the two multicast fields at the top; the purchase one receives the raw sku
/// id string.
/// </summary>
public delegate void OnPurcasePackageSuccess(string skuId);
public delegate void OnFullSCreenExitClosedListener();
