// Starts the game for a test as a new process would: a clean player, the game's statics as at
// launch, its own save folder, and the host's scene builders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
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

	public static GamePermanentData Saved => GamePermanentData.GetGameDataObject();
	public static GameTemporaryData Ride => GameTemporaryData.GetGameDataObject();
}
