/*
 * Each test drives a level ride one frame at a time and reads the ride's live state from
 * Game.Ride: current rail, real speed, car event code, rider states, view and fuel. Enter launches
 * and puts a level on screen. Until steps frames under a frame cap. RideTo builds on Until to
 * record the rails passed. Throttle is set through Host before frames run, so the train responds
 * on the frames that follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Level start and the ride (issue 5): the train on the track, curves, riders, fuel, branches, restart.
public class RideTests
{
	/// <summary>
	/// An expression-bodied property, so every read fetches Game.Ride anew and still sees the
	/// current ride object after a restart or a scene load.
	/// </summary>
	static GameTemporaryData Ride => Game.Ride;
	/// <summary>
	/// Car 0 is the head of the train; other tests treat car 5 as the tail.
	/// </summary>
	static Transform Head => Ride.TheCars[0].transform;

	static void Enter(int level)
	{
		Game.Launch();
		Game.EnterRide(level, 4);
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	// Runs frames until done() holds; fails after max frames.
	static void Until(Func<bool> done, int max)
	{
		// done() is checked before each frame, so nothing runs when it already holds. With max 3,
		// frames 0, 1 and 2 run and the fourth check fails the assertion.
		for (int frames = 0; !done(); frames++)
		{
			Assert.True(frames < max, "not within " + max + " frames");
			PlayerLoop.Frame();
		}
	}

	// The rails the head passes until it reaches the given one.
	static List<int> RideTo(int rail, int max, Action eachFrame = null)
	{
		List<int> rails = new List<int>();
		Until(() =>
		{
			// A rail is added only when it differs from the last entry, so staying on one rail
			// logs it once, while a rail met again after another is logged again.
			if (rails.Count == 0 || rails[rails.Count - 1] != Ride.TheCurrentRailNumber) rails.Add(Ride.TheCurrentRailNumber);
			// eachFrame also runs on the final check, where the head is already on the target
			// rail.
			eachFrame?.Invoke();
			return Ride.TheCurrentRailNumber == rail;
		}, max);
		return rails;
	}

	/// <summary>
	/// Tests later see these bottles inactive, so the lookup must cover inactive objects; First
	/// throws when no such bottle exists.
	/// </summary>
	static GameObject Bottle(int n) => PlayerLoop.AllObjects().First(o => o.name == "Bottle" + n);

	/// <summary>
	/// States 1 and 2 count as cheering; a thrown rider reads -1.
	/// </summary>
	static int Cheering() => Ride.ThePassengersState.Count(s => s == 1 || s == 2);

	[Fact]
	public void Level1StartGoesThroughMidSceneAndTheOpeningOrbitEnds()
	{
		Game.Launch();
		Game.Tap("Play");
		Game.Tap("Level1");
		Assert.Equal("1", Host.Find("UIStartGame/Level").GetComponent<UILabel>().text);
		string[] missions = Enumerable.Range(1, 3).Select(i => Host.Find("UIStartGame/Mission" + i).GetComponent<UILabel>().text).ToArray();
		Assert.Equal(Ride.levelMission, missions);
		Assert.StartsWith("Finish the game and throw off  5", missions[0]);
		Game.Tap("Back");
		// Back closes the start panel, so its Start button is gone until Level1 is tapped again.
		Assert.Null(Host.Find("UIStartGame/Start"));
		Game.Tap("Level1");
		Game.Tap("Start", 1);
		Assert.Equal("MidScene", Application.loadedLevelName);
		PlayerLoop.Frames(3);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(1, Ride.TheLevel);
		// The level line's second child offset reaches the barrier's Arm past Post, which has no renderer.
		Assert.Equal(0.25f, Host.Find("Arm").GetComponent<Renderer>().lightmapTilingOffset.z);
		Until(() => Ride.isStartCameraViewEnd, 400);
		// The camera settles behind the tail and the UI camera is back in place.
		Transform tail = Ride.TheCars[5].transform.GetChild(0);
		// Expected camera spot: 4 units behind and 4 above the tail's first child, within 0.1.
		Vector3 behind = tail.position - tail.forward * 4 + tail.up * 4;
		Assert.True(Vector3.Distance(behind, Camera.mainCamera.transform.position) < 0.1f);
		Assert.Equal(0, Host.Find("UICamera").transform.position.y, 3);
		Assert.Equal((0f, false), (Ride.TheCurrentRealSpeed, Ride.ThePlayerStart));
	}

	[Fact]
	public void HeldThrottleRidesTheWholeTrackClimbingSlowerAndDescendingFaster()
	{
		Enter(1);
		Host.Throttle(0.6f);
		// climb starts high and keeps the lowest UpSlope speed, while descent starts at zero and
		// keeps the highest DownSlope speed, so each checks the extreme reached at throttle 0.6.
		float climb = 1, descent = 0;
		List<int> rails = RideTo(10, 1100, () =>
		{
			string piece = Ride.TheRailName[Ride.TheCurrentRailNumber];
			if (piece == "UpSlope") climb = Mathf.Min(climb, Ride.TheCurrentRealSpeed);
			if (piece == "DownSlope") descent = Mathf.Max(descent, Ride.TheCurrentRealSpeed);
		});
		// Rails 0 to 10 in order, with none skipped or repeated.
		Assert.Equal(Enumerable.Range(0, 11), rails);
		Assert.InRange(climb, 0.2f, 0.45f);
		Assert.InRange(descent, 0.75f, 0.9f);
		Assert.Equal(6, Ride.TheLeftPassengers);
		// The start barrier opened and the head passed the finish tip.
		Assert.Equal(-90, Mathf.DeltaAngle(0, GetSelfRunGameObject.GetStartRod().transform.GetChild(1).localEulerAngles.x), 1);
		Assert.True(Ride.TheEndDistance < 10);
	}

	[Fact]
	public void RidersCheerBySpeedBands()
	{
		Enter(1);
		// From the data: at 0.3 no rider cheers, from 0.31 to 0.5 two do, from 0.51 to 0.7 four
		// do, and at 0.71 all six do. Each step waits until the speed equals the throttle exactly,
		// then runs one more frame so the rider states can follow.
		foreach ((float speed, int cheering) in new[] { (0.6f, 4), (0.3f, 0), (0.31f, 2), (0.5f, 2), (0.51f, 4), (0.7f, 4), (0.71f, 6) })
		{
			Host.Throttle(speed);
			Until(() => Ride.TheCurrentRealSpeed == speed, 80);
			PlayerLoop.Frame();
			Assert.True(cheering == Cheering(), speed + ": " + Cheering() + " cheering");
		}
		Assert.Equal(0, Ride.TheRailSitutation);
	}

	[Fact]
	public void NearItsLimitTheTrainLeansAndThrowsRidersPastItItFliesOff()
	{
		Enter(1);
		Host.Throttle(0.8f);
		// Code 6 is the leaning state; 45 more frames give time for the tilt and the first rider
		// thrown.
		Until(() => Ride.TheCarEventValue == 6, 250);
		PlayerLoop.Frames(45);
		Assert.InRange(Mathf.DeltaAngle(0, Head.GetChild(0).localEulerAngles.z), -40, -10);
		Assert.Equal(5, Ride.TheLeftPassengers);
		Transform thrown = Ride.ThePassengers[Array.IndexOf(Ride.ThePassengersState, -1)].transform;
		Assert.Null(thrown.parent);
		Assert.True(thrown.rigidbody.useGravity);
		Host.Throttle(1f);
		// Full throttle turns leaning into code 2 within 30 frames, and then the cars drop off the
		// track.
		Until(() => Ride.TheCarEventValue == 2, 30);
		float y = Head.position.y;
		PlayerLoop.Frames(60);
		Assert.Equal(2, Ride.TheCarEventValue);
		Assert.Equal(4, Ride.TheView);
		Assert.True(Head.position.y < y - 5, "the cars fall off the track");
		Assert.All(Ride.ThePassengersState, s => Assert.True(s < 0));
		Assert.Equal(0, Ride.TheLeftPassengers);
	}

	// Level 1's first curve turns right, level 2's left; limits 0.875, 0.75 from level 21; leaning
	// within 0.1 under the limit; nothing under a shield.
	[Theory]
	[InlineData(1, 0.77f, 0, 0)]
	[InlineData(1, 0.875f, 6, 0)]
	[InlineData(1, 0.88f, 2, 0)]
	[InlineData(2, 0.8f, 5, 0)]
	[InlineData(2, 0.88f, 1, 0)]
	[InlineData(21, 0.8f, 2, 0)]
	[InlineData(1, 0.88f, 0, 1000)]
	public void CurveEventByItsLimit(int level, float throttle, int code, int shield)
	{
		Enter(level);
		// Set before any frame runs; 1000 keeps the shield up for the whole curve.
		Ride.TheShieldTime = shield;
		Host.Throttle(throttle);
		// Waits until the curve is reached, then two frames for the event code to settle.
		Until(() => Ride.TheRailSitutation != 0, 200);
		PlayerLoop.Frames(2);
		Assert.Equal(code, Ride.TheCarEventValue);
	}

	[Fact]
	public void OutOfFuelTheTrainStopsAndBottlesOnTheTrackRefill()
	{
		Enter(1);
		Game.Saved.fuelBottles = 1;
		// Starting at 0.05 of the fuel lets the tank run dry within the 150-frame cap.
		Ride.CarCurrentPowerValue = 0.05f;
		Host.Throttle(0.6f);
		Until(() => Ride.CarCurrentPowerValue == 0 && Ride.TheCurrentRealSpeed < 0.001f, 150);
		Vector3 stop = Head.position;
		PlayerLoop.Frames(30);
		Assert.True(Vector3.Distance(stop, Head.position) < 0.01f, "stands without fuel");
		Assert.True(Bottle(1).activeSelf);
		Game.Tap("FuelBottle", 1);
		bool touched = false;
		// touched accumulates across frames, so a CarGetPower flag that is set for only a single
		// frame is still caught.
		Until(() => { touched |= Ride.CarGetPower; return !Bottle(1).activeSelf; }, 300);
		Assert.True(touched);
		Assert.Equal(1f, Ride.CarCurrentPowerValue);
		Assert.True(Bottle(2).activeSelf && Bottle(3).activeSelf);
	}

	[Fact]
	public void ChangeRailTakesTheOtherBranch()
	{
		Enter(2);
		Game.Tap("ChangeRail", 1);
		Host.Throttle(0.7f);
		// side starts above any expected value and keeps the smallest head z seen on rail 4.
		float side = 80;
		List<int> rails = RideTo(6, 500, () => { if (Ride.TheCurrentRailNumber == 4) side = Mathf.Min(side, Head.position.z); });
		// Rail 5 is skipped, which shows the head took the other branch from rail 4 to rail 6.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 6 }, rails);
		Assert.InRange(side, 73.5f, 75f);
	}

	[Fact]
	public void RestartPutsTheRideBackToTheStart()
	{
		Enter(2);
		Vector3[] start = Ride.TheCars.Select(c => c.transform.position).ToArray();
		Game.Tap("ChangeRail", 1);
		Host.Throttle(0.7f);
		RideTo(4, 400);
		Host.Throttle(1f);
		Until(() => Ride.TheCarEventValue == 2, 200);
		// Found before it shows, since Until then waits for it to become active.
		GameObject failure = PlayerLoop.AllObjects().First(o => o.name == "Failure");
		Until(() => failure.activeSelf, 200);
		Assert.False(Bottle(1).activeSelf);
		Assert.Equal(0, Ride.TheLeftPassengers);
		Game.Tap("ReStart", 1);
		for (int i = 0; i < 6; i++)
		{
			Assert.True(Vector3.Distance(start[i], Ride.TheCars[i].transform.position) < 0.01f);
			Assert.Equal(Vector3.zero, Ride.TheCars[i].transform.GetChild(0).localEulerAngles);
			Transform rider = Ride.ThePassengers[i].transform;
			// Riders go two to a car from car 1: riders 0 and 1 in car 1, and riders 4 and 5 in
			// car 3, each under that car's first grandchild.
			Assert.Equal(Ride.TheCars[i / 2 + 1].transform.GetChild(0).GetChild(0), rider.parent.parent);
			Assert.False(rider.rigidbody.useGravity);
			Assert.Equal(0, Ride.ThePassengersState[i]);
		}
		Assert.True(Bottle(1).activeSelf);
		Assert.Equal((1f, 0f, 0, 2, 6, false), (Ride.CarCurrentPowerValue, Ride.TheCurrentRealSpeed, Ride.TheCarEventValue, Ride.TheView, Ride.TheLeftPassengers, Ride.TheChangeRail));
		// The ride goes on from the station on the track.
		Host.Throttle(0.6f);
		PlayerLoop.Frames(40);
		Assert.Equal(0, Ride.TheCarEventValue);
		// A head y of exactly 0 shows the train is back on the flat track rather than falling.
		Assert.True(Head.position.z > start[0].z + 2 && Head.position.y == 0);
	}
}
