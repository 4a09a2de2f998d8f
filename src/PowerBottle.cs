/*
 * Keeps the car's fuel level. The constructor places the bottles along the track and sets the burn
 * rate from the car's fuel upgrade. CalculatePowerValue runs once a frame: it burns fuel in
 * proportion to the throttle, then refuels from any active bottle near the lead car.
 * SetBottleActive shows every bottle again after a reset.
 */
using UnityEngine;

//燃料类：油门耗油，碰到试管加油
public class PowerBottle {
	private const float POWERCOST = 0.001f;//油门为1时每帧耗油（满油为1）
	private const float BOTTLEPOWER = 0.3f;//一个试管的油量
	private const float TOUCHDISTANCE = 2.0f;//碰到试管的距离
	private GameTemporaryData Data;
	private Transform Bottles;
	private float PowerCost;
	public PowerBottle(GameObject GameBottle){
		Data = GameTemporaryData.GetGameDataObject();
		Bottles = GameBottle.transform;
		// Upgrade slot 2 (fuel) of this car lowers the use by 10% a level.
		int FuelLevel = GamePermanentData.GetGameDataObject().carUpgradeData[(Data.TheCarIndex - 1) * 4 + 2];
		// For example, at fuel level 2 the rate is 0.001 × 0.8 = 0.0008 a frame at full throttle.
		PowerCost = POWERCOST * (1 - 0.1f * FuelLevel);
		// The bottles are GameBottle's children, spread evenly over the track's points.
		Vector3[] Points = Data.TheRailPointsForNoramlPath;
		int Count = Bottles.GetChildCount();
		for(int i = 0;i < Count;i++){
			// With 3 bottles on 100 points, the bottles sit at points 25, 50 and 75. Dividing by
			// Count + 1 keeps them off the first and last points.
			Bottles.GetChild(i).position = Points[(i + 1) * Points.Length / (Count + 1)] + Vector3.up;
		}
		SetBottleActive();
	}
	public void CalculatePowerValue(){
		Data.CarGetPower = false;
		// The fuel never drops below 0, and a throttle of 0 burns none.
		Data.CarCurrentPowerValue = Mathf.Max(0f, Data.CarCurrentPowerValue - Data.TheSliderValue * PowerCost);
		Vector3 Head = Data.TheCars[0].transform.position;
		for(int i = 0;i < Bottles.GetChildCount();i++){
			GameObject Bottle = Bottles.GetChild(i).gameObject;
			// A hidden bottle is skipped, so each bottle refuels only once until SetBottleActive.
			// CarGetPower stays true only for the frame of the touch.
			if(Bottle.activeSelf && Vector3.Distance(Head,Bottle.transform.position) < TOUCHDISTANCE){
				Bottle.SetActive(false);
				Data.CarCurrentPowerValue = Mathf.Min(1f, Data.CarCurrentPowerValue + BOTTLEPOWER);
				Data.CarGetPower = true;
			}
		}
	}
	//重置：试管放回
	public void SetBottleActive(){
		for(int i = 0;i < Bottles.GetChildCount();i++){
			Bottles.GetChild(i).gameObject.SetActive(true);
		}
	}
}
