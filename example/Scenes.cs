// The host's scenes: the root objects and inspector fields that the Unity scene files would hold,
// built by code. Art is blank: clips, materials and effects are empty placeholders.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// MidScene and VrMidScene both become a single "Loading" object. The two differ only in
	/// IsVrScene. Any other name throws ArgumentException.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
			case "StartScene": StartScene(); break;
			case "MidScene": Root("Loading", go => go.AddComponent<LoadingScene>()); break;
			case "VrMidScene": Root("Loading", go => go.AddComponent<LoadingScene>().IsVrScene = true); break;
			case "GameScene": GameScene(); break;
			case "DesertVr": DesertVr(); break;
			default: throw new ArgumentException("no scene " + name);
		}
	}

	// A root object whose scripts get their fields before Awake, as a scene file's do.
	static GameObject Root(string name, Action<GameObject> setup)
	{
		GameObject go = new GameObject(name);
		// Components added to an inactive object do not wake until it is activated. So setup can
		// fill their fields, and SetActive(true) then runs their Awake with those fields set.
		// Because each root wakes as soon as it is built, build order is wake order.
		go.SetActive(false);
		setup(go);
		go.SetActive(true);
		return go;
	}

	static GameObject Spawn(string prefab, Transform parent = null)
	{
		// The name is reset because Instantiate appends "(Clone)". Ui's transform.Find and
		// Host.Find match by the prefab name, such as "UIMainMenu".
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefab));
		go.name = prefab;
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Fills the arrays that scripts index by position, so their lengths matter:
	/// Blank&lt;AudioClip&gt;(10) gives ten distinct empty clips. T needs a parameterless
	/// constructor.
	/// </summary>
	static T[] Blank<T>(int count) where T : new()
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = new T();
		return items;
	}

	/// <summary>
	/// These three roots are built first in the game and VR scenes, and right after GameStart in
	/// the start scene.
	/// </summary>
	static void Common()
	{
		Root("Platform", go => go.AddComponent<Platform>());
		Root("PhoneEnvironment", go => go.AddComponent<PhoneEnvironment>());
		Root("ConstResources", go =>
		{
			ConstResources resources = go.AddComponent<ConstResources>();
			resources.SkyBox = Blank<Material>(2);
			resources.CarEffect = new GameObject("CarEffect").transform;
			resources.NotifySlowDownMaterial = new Material();
		});
	}

	// UIManager with the panels it may start on as its children, in front of the given first panel.
	static void Ui(PANEL first, params string[] panels)
	{
		Root("UIRoot", go =>
		{
			UIManager manager = go.AddComponent<UIManager>();
			manager.FirstPanel = first;
			foreach (string panel in panels) Spawn(panel, go.transform);
			// The front panel is found by the enum's name among the spawned children, so
			// PANEL.UIMainMenu picks the child "UIMainMenu". If that panel is missing from panels,
			// it stays null.
			manager.CurrentPanelTransform = go.transform.Find(first.ToString());
		});
	}

	static void StartScene()
	{
		// Built before everything else, so GameStart's Awake loads the saved data before any other
		// script in the scene wakes.
		Root("GameStart", go => go.AddComponent<GameStart>());
		Common();
		Spawn("Rails");
		Root("MainCamera", go =>
		{
			go.tag = "MainCamera";
			go.AddComponent<Camera>();
			go.AddComponent<StartSceneCameraMove>();
		});
		Root("LoadStartScene", go => go.AddComponent<LoadStartScene>().SceneSkyBox = new Material());
		Root("MenuSoundManager", go =>
		{
			MenuSoundManager sound = go.AddComponent<MenuSoundManager>();
			sound.BgmAudioClip = Blank<AudioClip>(2);
			sound.UIAudioClip = Blank<AudioClip>(10);
		});
		Spawn("UISceneMap");
		Ui(PANEL.UIMainMenu, "UIMainMenu", "UISelectScene", "UISelectCar", "UIStartGame");
	}

	static void GameScene()
	{
		Common();
		// The two camera transforms are taken from Root's return value so GameRun can be given
		// them below.
		Transform camera = Root("MainCamera", go => { go.tag = "MainCamera"; go.AddComponent<Camera>(); }).transform;
		Transform uiCamera = Root("UICamera", go => go.AddComponent<Camera>()).transform;
		// RailsParent is the prefab asset returned by Resources.Load. It is not an instance in the
		// scene.
		Root("LoadRail", go => go.AddComponent<LoadRail>().RailsParent = ((GameObject)Resources.Load("Rails")).transform);
		Root("LoadScene", go => go.AddComponent<LoadScene>());
		Root("LoadCars", go =>
		{
			LoadCars cars = go.AddComponent<LoadCars>();
			cars.ObjectForChangerRail = new GameObject[6];
			for (int i = 0; i < 6; i++) cars.ObjectForChangerRail[i] = new GameObject("ChangeRail" + i);
		});
		// Bottle1 to Bottle3 are made children of GameBottle, which is built before GameRun so
		// GameRun can take it as a field.
		GameObject bottles = Root("GameBottle", go => { for (int i = 1; i <= 3; i++) new GameObject("Bottle" + i).transform.parent = go.transform; });
		Root("GameRun", go =>
		{
			GameRun run = go.AddComponent<GameRun>();
			run.MainCameraTransform = camera;
			run.UICameraTransform = uiCamera;
			run.GameBottle = bottles;
		});
		Root("SoundManager", go =>
		{
			SoundManager sound = go.AddComponent<SoundManager>();
			sound.CarSound = Blank<AudioClip>(4);
			sound.ScreamSound = Blank<AudioClip>(4);
			sound.ManScream = Blank<AudioClip>(6);
			sound.LadyScream = Blank<AudioClip>(8);
		});
		Ui(PANEL.UIPlay, "UIPlay");
	}

	// The desert ride: a loop of track points, the car on it, the camera rig following it with the
	// head, the gaze pointer, the start target ahead and the end panel with its home target.
	static void DesertVr()
	{
		Common();
		Transform track = new GameObject("Track").transform;
		for (int i = 0; i <= 12; i++)
		{
			// Thirteen points at steps of π/6. Point 12 reaches 2π and lands back on point 0,
			// which closes the loop. The path is a circle of radius 40 centred at (0, 0, 40): i =
			// 3 gives (40, 0, 40). The height 6·sin(2a) rises and falls twice per lap.
			float angle = i * Mathf.PI / 6;
			Transform point = new GameObject("Point" + i).transform;
			point.position = new Vector3(40 * Mathf.Sin(angle), 6 * Mathf.Sin(2 * angle), 40 - 40 * Mathf.Cos(angle));
			point.parent = track;
		}
		Transform car = Root("Car", go => { go.AddComponent<CarRun>().Path = track; go.GetComponent<CarRun>().RideTime = 20; }).transform;
		Transform rig = new GameObject("Rig").transform;
		rig.position = new Vector3(0, 2.5f, -2.5f);
		Transform head = new GameObject("Head", typeof(Camera), typeof(GyroController), typeof(DayDreamController)).transform;
		head.gameObject.tag = "MainCamera";
		head.parent = rig;
		head.localPosition = Vector3.zero;
		// Both turning scripts start disabled, so nothing turns the head until one is enabled.
		head.GetComponent<GyroController>().enabled = false;
		head.GetComponent<DayDreamController>().enabled = false;
		UISprite pointer = new GameObject("Pointer", typeof(UISprite)).GetComponent<UISprite>();
		pointer.transform.parent = head;
		// The gaze fill starts empty. Host.Screen reports this value as "gaze".
		pointer.fillAmount = 0;
		Transform endPanel = new GameObject("EndPanel").transform;
		endPanel.parent = rig;
		// The panel sits 6 units ahead of the rig. It is hidden only after Home is added, so
		// Home's OnClick also waits until CameraRay shows the panel.
		endPanel.localPosition = new Vector3(0, 0, 6);
		Target("Home", endPanel, 1);
		endPanel.gameObject.SetActive(false);
		// The Start target is at the rig's height, 8.5 units ahead of its starting z (-2.5 to 6).
		Target("Start", null, 0).transform.position = new Vector3(0, 2.5f, 6);
		// Built after the car and rig exist, so both can be handed over before CameraFollow wakes.
		Root("CameraFollow", go => { CameraFollow follow = go.AddComponent<CameraFollow>(); follow.Target = car; follow.Follow = rig; });
		Root("CameraRay", go => { CameraRay ray = go.AddComponent<CameraRay>(); ray.PointTips = pointer; ray.EndPanel = endPanel; });
		Root("FerrisWheel", go =>
		{
			FerrisWheel wheel = go.AddComponent<FerrisWheel>();
			wheel.Wheel = new GameObject("Wheel").transform;
			wheel.Box = new[] { new GameObject("Box1").transform, new GameObject("Box2").transform };
		});
	}

	static GameObject Target(string name, Transform parent, int type)
	{
		GameObject target = new GameObject(name, typeof(BoxCollider), typeof(OnClick));
		target.transform.parent = parent;
		// The target is zeroed after parenting, so it sits at the parent's origin. With no parent
		// it sits at the world origin until the caller moves it.
		target.transform.localPosition = Vector3.zero;
		// A 2×2 face that is 0.2 thick, for the gaze ray to hit.
		target.GetComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
		target.GetComponent<OnClick>().ButtonType = type;
		return target;
	}
}
