using UnityEngine;

/// <summary>
/// A VR target that CameraRay clicks by gaze or by the controller: type 0 starts the ride, type 1
/// (the end panel's) goes home, back through MidScene to the main menu.
/// </summary>
public class OnClick : MonoBehaviour
{
	public int ButtonType;

	public void OnClickButton()
	{
		if (ButtonType == 0)
		{
			CarRun.IsStarted = true;
			// The start target goes away with the start of the ride.
			gameObject.SetActive(false);
			return;
		}
		if (CameraRay.VrStype != 0)
		{
			Platform.SetVolumeOpen();
		}
		Screen.orientation = ScreenOrientation.Portrait;
		GameTemporaryData.GetGameDataObject().TheSceneName = "StartScene";
		Application.LoadLevel("MidScene");
	}
}
