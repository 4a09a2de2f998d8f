// Starts the game for a test as a new process would: a clean player, the game's statics as at
// launch, its own save folder, and the host's scene builders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static string NewSaveFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "roller-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	static List<(FieldInfo field, object value)> launchStatics;

	// The same save folder, everything else new: what a restart of the app sees. The game's statics
	// go back to their values at launch: a type's own singleton is made anew, arrays are copied.
	public static void NewProcess(string saveFolder)
	{
		PlayerLoop.Clear();
		if (launchStatics == null)
		{
			launchStatics = new List<(FieldInfo, object)>();
			foreach (Type type in typeof(GameTemporaryData).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters || type.Name.StartsWith("<")) continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly) launchStatics.Add((field, field.GetValue(null)));
			}
		}
		foreach ((FieldInfo field, object value) in launchStatics)
		{
			object now = value;
			if (value != null && value.GetType() == field.DeclaringType) now = Activator.CreateInstance(field.DeclaringType, true);
			else if (value is Array array) now = array.Clone();
			field.SetValue(null, now);
		}
		AndroidDevice.Calls.Clear();
		AndroidDevice.ControllerClick = AndroidDevice.SupportsDaydream = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.persistentDataPath = saveFolder;
		PlayerPrefs.Reload();
		PlayerLoop.SceneBuilder = Scenes.Build;
	}

	// A first launch on a fresh phone, run until the main menu shows.
	public static string Launch()
	{
		string folder = NewSaveFolder();
		Relaunch(folder);
		return folder;
	}

	public static void Relaunch(string saveFolder)
	{
		NewProcess(saveFolder);
		PlayerLoop.LoadScene("StartScene");
		PlayerLoop.Frames(30);
	}

	// A person's tap, then time for the panels to answer.
	public static void Tap(string name, int frames = 30)
	{
		Assert.True(Host.Tap(name), name + " is not shown");
		PlayerLoop.Frames(frames);
	}

	// Into a level's ride as UIStartGame's Start does: the level, the scene name, MidScene.
	public static void EnterRide(int level, int frames)
	{
		Ride.TheLevel = level;
		Ride.TheSceneName = UIStartGame.GameSceneName;
		Application.LoadLevel("MidScene");
		PlayerLoop.Frames(frames);
	}

	// The last sign-in dated some days back on the sign-in's clock (server seconds since 1970).
	public static void SignedIn(int daysAgo)
	{
		DateTime day = new DateTime(DateTimeOffset.UtcNow.ToUnixTimeSeconds() * 10000000).AddTicks(new DateTime(1970, 1, 1).Ticks).AddDays(-daysAgo);
		Saved.lastSignInTime[0] = day.Year;
		Saved.lastSignInTime[1] = day.Month;
		Saved.lastSignInTime[2] = day.Day;
	}

	public static string Text(string name) => Host.Find(name).GetComponent<UILabel>().text;
	public static string Front => ((UIManager)Object.FindObjectOfType(typeof(UIManager))).CurrentPanelTransform.name;

	public static GamePermanentData Saved => GamePermanentData.GetGameDataObject();
	public static GameTemporaryData Ride => GameTemporaryData.GetGameDataObject();
}
