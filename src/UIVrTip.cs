/*
 * Singleton panel offering two VR modes that both enter DesertVr through GotoVrScene and differ
 * only in the VrStype passed on: 0 for Cardboard, 1 for Daydream. Back, or Escape on Android,
 * leaves with a ParentPanel skip.
 */
using UnityEngine;

public class UIVrTip : UIPanelBase
{
	private UIVrTip()
	{
		SetDefaultAnimation();
	}

	private static UIVrTip StaticObject = null;
	public override void InitInterface(Transform Panel)
	{
		if (ThisPanel != null)
		{
			return;
		}
		CommonInit(Panel);
		UIEventListener.Get(ChildIndex["Back"].gameObject).onClick = OnClickCancel;
		UIEventListener.Get(ChildIndex["Cardboard"].gameObject).onClick = OnClickCardboard;
		// Checked once, on the first InitInterface: an unsupported device gets a grey sprite, no
		// press scaling and no click listener, so the button does nothing.
		if (!Platform.IsSupportDaydream())
		{
			ChildIndex["Daydream"].GetComponent<UIButtonScale>().enabled = false;
			ChildIndex["Daydream"].GetComponent<UISprite>().spriteName = "anniu_hui";
		}
		else
		{
			UIEventListener.Get(ChildIndex["Daydream"].gameObject).onClick = OnClickDaydream;
		}

	}
	public override void RefleshInterface()
	{

	}
	public override void UpdataInterface()
	{
		
	}

	public override void ClickResponse()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			OnClickCancel(null);
		}
	}

	private void OnClickCancel(GameObject Obj)
	{
		UIData.uiSoundPlayIndex = 4;
		SkipType = PanelSkip.ParentPanel;
	}
	private void OnClickCardboard(GameObject Obj)
	{
		GotoVrScene("DesertVr", 0);
		// Cardboard logs an entry every time and a first entry once per level; Daydream logs
		// neither.
		Platform.FlurryLogEventMap("VR", "VR_Entry", "VR_Entry");
		if (UIPermanentData.vrFirstEntry[UIPermanentData.unlockMaxLevel - 1] == 0)
		{
			Platform.FlurryLogEventMap("VR", "VR_firstEntry", "level" + UIPermanentData.unlockMaxLevel);
			UIPermanentData.vrFirstEntry[UIPermanentData.unlockMaxLevel - 1] = 1;
		}

	}
	private void OnClickDaydream(GameObject Obj)
	{
		GotoVrScene("DesertVr", 1);

	}

	private void GotoVrScene(string SceneName, int Vrtype)
	{
		UIData.uiSoundPlayIndex = 1;
		UIData.vRSceneName = SceneName;
		// VrMidScene is loaded while the target name is kept in UIData.vRSceneName; orientation,
		// gyro and VrStype are set after the load call.
		Application.LoadLevel("VrMidScene");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Input.gyro.enabled = true;
		CameraRay.VrStype = Vrtype;
	}

	public static UIPanelBase GetSignalObject()
	{
		if (StaticObject == null)
		{
			StaticObject = new UIVrTip();
		}
		return StaticObject;
	}

}
