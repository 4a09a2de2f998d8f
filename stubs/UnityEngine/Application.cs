// Stand-in for UnityEngine's Application, Screen, SystemInfo, Debug, Time and Input: device settings a host or a test can set (engine stub, written from the game's calls).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { Android = 11 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ROLLER_DATA"))
			? Path.Combine(AppContext.BaseDirectory, "SaveData") : Environment.GetEnvironmentVariable("ROLLER_DATA");
		public static string loadedLevelName = "";
		// Applied by the player loop at the end of the current frame.
		public static void LoadLevel(string name) => PlayerLoop.pendingLevel = name;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static bool autorotateToPortrait = true, autorotateToLandscapeLeft = true;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 2048;
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;
		public static void Log(object message) => System.Diagnostics.Debug.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => fixedDeltaTime * timeScale;
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		public static Gyroscope gyro { get; private set; } = new Gyroscope();

		// The host's key press: GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key) => pendingKeys.Add(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		internal static void BeginFrame()
		{
			keys = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
		}

		internal static void EndFrame() { keys.Clear(); }

		internal static void Reset()
		{
			pendingKeys.Clear(); keys.Clear();
			gyro = new Gyroscope();
		}
	}
}
