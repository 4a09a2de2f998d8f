// Stand-in for UnityEngine's Application, Screen, SystemInfo, Debug, Time and Input: device settings a host or a test can set (engine stub, written from the game's calls).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ROLLER_DATA"))
			? Path.Combine(AppContext.BaseDirectory, "SaveData") : Environment.GetEnvironmentVariable("ROLLER_DATA");
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		public static bool isPlaying => true;
		// Applied by the player loop at the end of the current frame.
		public static void LoadLevel(string name) => PlayerLoop.pendingLevel = name;
		public static void Quit() => PlayerLoop.Quitted = true;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 2048;
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;
		public static void Log(object message) => System.Diagnostics.Debug.WriteLine(message);
		public static void LogWarning(object message) => System.Diagnostics.Debug.WriteLine(message);
		public static void LogError(object message) => System.Diagnostics.Debug.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => fixedDeltaTime * timeScale;
		public static float unscaledDeltaTime => fixedDeltaTime;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319, Mouse0 = 323
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
		public Vector3 rotationRate;
		public Vector3 gravity = new Vector3(0, -1, 0);
	}

	public static class Input
	{
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		static HashSet<int> pendingButtons = new HashSet<int>(), buttons = new HashSet<int>();
		public static Gyroscope gyro { get; private set; } = new Gyroscope();
		public static Vector3 mousePosition;
		public static int touchCount => 0;

		// The host's key press: GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key) => pendingKeys.Add(key);
		public static void PressMouseButton(int button) => pendingButtons.Add(button);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
		public static bool GetMouseButton(int button) => buttons.Contains(button);

		internal static void BeginFrame()
		{
			keys = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
			buttons = pendingButtons;
			pendingButtons = new HashSet<int>();
		}

		internal static void EndFrame() { keys.Clear(); buttons.Clear(); }

		internal static void Reset()
		{
			pendingKeys.Clear(); keys.Clear(); pendingButtons.Clear(); buttons.Clear();
			gyro = new Gyroscope();
			mousePosition = Vector3.zero;
		}
	}
}
