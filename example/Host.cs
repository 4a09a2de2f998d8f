// The host's side of the Unity player: finding what a person taps, and what the screen shows.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	// An active object by name or by the end of its path ("UIMainMenu/Play"); one on the panel in
	// front wins.
	public static GameObject Find(string name)
	{
		List<GameObject> found = PlayerLoop.AllObjects().Where(o => o.activeInHierarchy && (o.name == name || Path(o.transform).EndsWith("/" + name))).ToList();
		UIManager manager = (UIManager)Object.FindObjectOfType(typeof(UIManager));
		string front = manager == null ? null : Path(manager.CurrentPanelTransform) + "/";
		return found.FirstOrDefault(o => front != null && Path(o.transform).StartsWith(front)) ?? found.LastOrDefault();
	}

	public static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	public static bool Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null || !Shown(go.transform)) return false;
		NGUITools.Tap(go);
		return true;
	}

	public static void Back()
	{
		Input.PressKey(KeyCode.Escape);
		PlayerLoop.Frame();
	}

	public static bool Throttle(float value)
	{
		UISlider slider = PlayerLoop.AllObjects().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UISlider>()).LastOrDefault(s => s != null);
		if (slider == null) return false;
		// A drag, as NGUI sends it: the slider moves and its scripts hear OnDrag.
		slider.value = value;
		slider.gameObject.SendMessage("OnDrag");
		return true;
	}

	// The panel in front, the labels that show (active, unhidden by a zero scale), then the ride's state
	// in the game scene or the VR scene.
	public static string Screen()
	{
		StringBuilder text = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		UIManager manager = (UIManager)Object.FindObjectOfType(typeof(UIManager));
		if (manager != null && manager.CurrentPanelTransform != null) text.Append("front " + manager.CurrentPanelTransform.name + "\n");
		foreach (GameObject o in PlayerLoop.AllObjects().Where(o => o.activeInHierarchy && Shown(o.transform)))
		{
			UILabel label = o.GetComponent<UILabel>();
			if (label != null && !string.IsNullOrEmpty(label.text)) text.Append("  " + Path(o.transform) + ": " + label.text + "\n");
		}
		if (Application.loadedLevelName.StartsWith("GameScene"))
		{
			GameTemporaryData data = GameTemporaryData.GetGameDataObject();
			text.Append(string.Format("  ride: view {0} speed {1:0.00} fuel {2:0.00} riders {3} event {4} success {5} end {6:0.0}\n",
				data.TheView, data.TheCurrentRealSpeed, data.CarCurrentPowerValue, data.TheLeftPassengers, data.TheCarEventValue, data.TheGameSuccess, data.TheEndDistance));
		}
		CameraRay ray = (CameraRay)Object.FindObjectOfType(typeof(CameraRay));
		if (ray != null)
			text.Append(string.Format("  vr: started {0} ended {1} end panel {2} gaze {3:0.00}\n",
				CarRun.IsStarted, CarRun.End, ray.EndPanel.gameObject.activeInHierarchy, ray.PointTips.fillAmount));
		return text.ToString();
	}

	// Hidden by a zero scale, or moved off the screen's side as the car panel hides its buttons.
	static bool Shown(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0 || Mathf.Abs(t.localPosition.x) >= 480) return false;
		return true;
	}
}
