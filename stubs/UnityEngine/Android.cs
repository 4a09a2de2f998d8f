// Stand-in for UnityEngine's AndroidJavaClass/AndroidJavaObject: the app's Android activity answering Platform's calls from AndroidDevice's settings (engine stub, written from the game's calls).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class AndroidDevice
	{
		public static List<string> Calls = new List<string>();
		public static bool ControllerClick, SupportsDaydream, Controller;
		public static float XDegree, YDegree, ZDegree;
		public static int ScreenInches = 5, ControllerState;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) =>
			fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject("currentActivity") : default;
	}

	public class AndroidJavaObject
	{
		/// <summary>
		/// This constructor creates nothing and ignores its arguments, while Unity's builds a Java
		/// object of that class.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) => Answer(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)Convert.ChangeType(Answer(methodName, args) ?? default(T), typeof(T));

		// Every call is recorded as "name arg1 arg2"; billing never calls back and ads never show.
		static object Answer(string method, object[] args)
		{
			List<string> parts = new List<string> { method };
			foreach (object a in args) parts.Add(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
			AndroidDevice.Calls.Add(string.Join(" ", parts));
			// Only the method names listed here get an answer. Any other returns null, while Unity
			// would call the Java method.
			switch (method)
			{
				case "CheckNetworkAccess": return Application.internetReachability != NetworkReachability.NotReachable;
				case "internalGetServerTime": return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				case "internalGetTimeLeft": return 0L;
				case "internalGetBonusCount": return 0;
				case "getModel": return "Android";
				case "IsClickButton": return AndroidDevice.ControllerClick;
				case "getController": return AndroidDevice.Controller;
				case "getControllerState": return AndroidDevice.ControllerState;
				case "getXDegree": return AndroidDevice.XDegree;
				case "getYDegree": return AndroidDevice.YDegree;
				case "getZDegree": return AndroidDevice.ZDegree;
				case "GetScreenInches": return AndroidDevice.ScreenInches;
				case "IsSupportDaydream": return AndroidDevice.SupportsDaydream;
				case "CloseGame": PlayerLoop.Quitted = true; return null;
				default: return null;
			}
		}
	}
}
