// The host's scenes: the root objects and inspector fields that the Unity scene files would hold,
// built by code. Art is blank: clips, materials and effects are empty placeholders.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case "StartScene": StartScene(); break;
			case "MidScene": Root("Loading", go => go.AddComponent<LoadingScene>()); break;
			case "VrMidScene": Root("Loading", go => go.AddComponent<LoadingScene>().IsVrScene = true); break;
			default: throw new ArgumentException("no scene " + name);
		}
	}

	// A root object whose scripts get their fields before Awake, as a scene file's do.
	static GameObject Root(string name, Action<GameObject> setup)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		setup(go);
		go.SetActive(true);
		return go;
	}

	static GameObject Spawn(string prefab, Transform parent = null)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefab));
		go.name = prefab;
		go.transform.parent = parent;
		return go;
	}

	static T[] Blank<T>(int count) where T : new()
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = new T();
		return items;
	}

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
			manager.CurrentPanelTransform = go.transform.Find(first.ToString());
		});
	}

	static void StartScene()
	{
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
}
