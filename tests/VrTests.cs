// The VR ride: entered from the main menu, started by gaze (Cardboard) or by the controller's click
// (Daydream), ridden to the end panel, whose target goes home.
using UnityEngine;
using Xunit;

public class VrTests
{
	// Main menu -> VR -> the mode's button; VrMidScene loads DesertVr within a few frames.
	static void EnterVr(string mode, int frames)
	{
		Game.Launch();
		AndroidDevice.SupportsDaydream = mode == "Daydream";
		Game.Tap("VR");
		Game.Tap(mode, frames);
		Assert.Equal("DesertVr", Application.loadedLevelName);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	static UISprite Pointer => Host.Find("Pointer").GetComponent<UISprite>();

	[Fact]
	public void GazeAtTheStartTargetFor100FramesStartsTheRide()
	{
		EnterVr("Cardboard", 5);
		float filled = Pointer.fillAmount;
		Assert.InRange(filled, 0.01f, 0.05f);
		PlayerLoop.Frames(95 - (int)(filled * 100 + 0.5f));
		Assert.False(CarRun.IsStarted);
		PlayerLoop.Frames(6);
		Assert.True(CarRun.IsStarted);
		Assert.Null(Host.Find("Start"));
		Assert.Equal(0, Pointer.transform.localScale.x);
	}

	[Fact]
	public void LookingAwayResetsTheGaze()
	{
		EnterVr("Cardboard", 50);
		Assert.InRange(Pointer.fillAmount, 0.4f, 0.5f);
		Input.gyro.attitude = Quaternion.Euler(0, 90, 0);
		PlayerLoop.Frames(1);
		Assert.Equal(0, Pointer.fillAmount);
		Input.gyro.attitude = Quaternion.identity;
		PlayerLoop.Frames(90);
		Assert.False(CarRun.IsStarted);
		PlayerLoop.Frames(15);
		Assert.True(CarRun.IsStarted);
	}

	[Fact]
	public void ControllerClickStartsTheRideWhichEndsAtTheEndPanelAndHomeGoesToTheMainMenu()
	{
		EnterVr("Daydream", 10);
		// The controller's angles turn the view: a click while pointing away hits nothing.
		AndroidDevice.YDegree = 90;
		AndroidDevice.ControllerClick = true;
		PlayerLoop.Frames(2);
		Assert.False(CarRun.IsStarted);
		AndroidDevice.YDegree = 0;
		PlayerLoop.Frames(1);
		AndroidDevice.ControllerClick = false;
		Assert.True(CarRun.IsStarted);
		Assert.Equal(0, Pointer.fillAmount);

		Transform car = Host.Find("Car").transform, rig = Host.Find("Rig").transform, wheel = Host.Find("Wheel").transform;
		float step = 0;
		for (int i = 0; i < 500; i++)
		{
			Vector3 before = wheel.forward;
			PlayerLoop.Frame();
			step = Mathf.Max(step, Vector3.Angle(before, wheel.forward));
		}
		Assert.InRange(step, 0.1f, 0.5f);
		Assert.False(CarRun.End);
		Assert.True(car.position.magnitude > 20);
		Assert.InRange(Vector3.Distance(rig.position, car.position), 3f, 4f);
		Assert.Null(Host.Find("Home"));
		PlayerLoop.Frames(510);
		Assert.True(CarRun.End);
		Assert.NotNull(Host.Find("Home"));

		AndroidDevice.ControllerClick = true;
		PlayerLoop.Frames(1);
		AndroidDevice.ControllerClick = false;
		PlayerLoop.Frames(10);
		Assert.Equal("StartScene", Application.loadedLevelName);
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.NotNull(Host.Find("UIMainMenu/VR"));
	}
}
