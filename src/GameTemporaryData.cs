using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shared state of the ride and the menus while the game runs (nothing here is saved). One
/// instance, handed out by GetGameDataObject.
/// </summary>
public class GameTemporaryData
{
	//ride state
	public int TheLevel;					// level being played, 1..60
	public int TheCarIndex;					// car in use, 1..10
	public GameObject[] TheCars;			// head, middle cars, tail (LoadCars)
	public GameObject[] TheObjectForChangeRail;
	public Vector3[] TheCarLocalEulerAngles;
	public Vector3[] TheCarRightVector;
	public bool TheCarFinished;				// cars loaded
	public bool TheSceneFinished;			// scenery loaded

	public GameObject[] ThePassengers;
	public int ThePassengersNumber;
	public int[] ThePassengersState;		// 0 seated, 1/2 cheering, -1 thrown out, -2 crashed
	public int[] ThePassengersSex;			// 1 man, 0 woman
	public int TheLeftPassengers = 6;		// riders still in the cars
	public int TheFlyId = -1;				// rider just thrown out, -1 none

	// Track, from LoadRail.GetData
	public List<GameObject> TheRailObject;
	public List<int> TheParent;
	public List<int> TheLeftChild;			// -1 none
	public List<int> TheRightChild;			// -1 none
	public List<string> TheDirection;
	public List<string> TheRailName;
	public List<int> TheRailSign;			// index into TheWrapSlider
	public float[] TheWrapSlider;			// speed limit in a curve
	public Vector3[] TheRailPointsForNoramlPath;
	public Vector3[] TheRailPointsForChangeRailPath;	// null when the track does not branch

	public Transform TheMidPoint;			// track point the cars are at (null before the ride)
	public Transform TheNextMidPoint;
	public int TheCurrentRailNumber;
	public int TheRailSitutation;			// 0 straight, 1 left curve, 2 right curve
	public float TheEndDistance;			// lead car to the finish

	public float TheSliderValue;			// throttle 0..1
	public float TheCurrentRealSpeed;
	public int TheCarEventValue;			// CarEvent: 0 calm, 1/2 off the track, 5/6 leaning, 7/8 hit
	public float CarCurrentPowerValue = 1f;	// fuel, 0..1 (1 full)
	public bool CarGetPower;				// a fuel bottle was touched this frame

	public int TheView = 2;					// 1 first person, 2 tail, 3 high, 4 crash, 5 success, 6 scripted
	public bool ThePlayerStart;
	public bool TheGameSuccess;
	public bool TheGamePause;
	public bool TheGameRestart;				// true only while a restart notifies the observers
	public bool isStartCameraViewEnd;
	public bool isClickAndroidHome;
	public float frameRate = 1f;			// 50 / measured fps

	public string TheSceneName;				// scene MidScene goes on to
	public string vRSceneName;				// scene VrMidScene goes on to

	//menu state
	public int uiSoundPlayIndex;			// menu sound to play, 0 none
	public int bgmSoundIndex;
	public int skipDelegate = -1;			// 0 coin shop, 1 diamond shop, 2 back, -1 none
	public int guideType;					// 0 none, 1 to the cars, 2 to the gold cups
	public int shopType;					// 0 coins, 1 diamonds
	public int giftType = -1;				// 0 first gift, 1 daily gift, -1 none
	public string giftLeftTime = "00:00:00";
	public string messageForJump = string.Empty;
	public bool isJumpToShopUI;
	public int jumpFromRevive;				// 1 when the shop was opened to buy a revive
	public string[] levelMission = {string.Empty, string.Empty, string.Empty};
	public bool TheChangeRail;				// UIPlay: take the other branch where the track branches (CarPath)
	public int TheShieldTime;				// UIPlay: frames of shield left; no crash while above 0 (CarEvent)

	private GameTemporaryData()
	{}

	static GameTemporaryData Data = new GameTemporaryData();

	public static GameTemporaryData GetGameDataObject()
	{
		return Data;
	}

	/// <summary>
	/// Start scene: the ride of the last level is gone; the car in use comes from the saved data.
	/// </summary>
	public void DataInit()
	{
		ResetData();
		TheCars = null;
		TheObjectForChangeRail = null;
		ThePassengers = null;
		TheCarFinished = false;
		TheSceneFinished = false;
		TheGameRestart = false;
		isStartCameraViewEnd = false;
		TheCarIndex = GamePermanentData.GetGameDataObject().carIndex;
		skipDelegate = -1;
	}

	/// <summary>
	/// Restart (a MessageDelegate of ResetObserver): the ride goes back to the start of the level.
	/// </summary>
	public void ResetData()
	{
		TheSliderValue = 0;
		TheCurrentRealSpeed = 0;
		TheCarEventValue = 0;
		CarCurrentPowerValue = 1f;
		CarGetPower = false;
		TheMidPoint = null;
		TheNextMidPoint = null;
		TheCurrentRailNumber = 0;
		TheRailSitutation = 0;
		TheView = 2;
		ThePlayerStart = false;
		TheGameSuccess = false;
		TheGamePause = false;
		isClickAndroidHome = false;
		TheLeftPassengers = 6;
		TheFlyId = -1;
	}
}
