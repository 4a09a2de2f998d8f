/// <summary>
/// Design tables. Cars are indexed 0..9 (car number - 1), levels 0..59.
/// </summary>
public class GameConstData
{
	// Throttle step per frame toward the slider.
	static float[] CarsAcc = {0.010f, 0.012f, 0.013f, 0.015f, 0.016f, 0.018f, 0.019f, 0.021f, 0.022f, 0.024f};
	// Braking step per frame at upgrade level 0; each level adds DecUpgrade.
	static float[] CarsDec = {0.015f, 0.017f, 0.018f, 0.020f, 0.021f, 0.023f, 0.024f, 0.026f, 0.027f, 0.029f};
	const float DecUpgrade = 0.002f;

	// Slope angle (degrees) that gives one unit of speed, per level.
	static float[] SlopeValue = {
		60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60,
		55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55,
		50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50,
		45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45};

	// Two stages per mission (index 2 * mission + stage - 1): throw off people, touch fuel
	// bottles, finish, finish with 50% fuel, use the shield.
	static int[] MissionTarget = {5, 20, 10, 40, 5, 20, 3, 10, 2, 8};
	static int[] MissionReward = {200, 500, 200, 500, 300, 800, 400, 1000, 300, 800};

	// Three tiers of nine (index achievement + tier * 9). Achievement 3's targets are map numbers.
	static int[] AchievementTarget = {
		10, 10, 30, 1, 3, 1, 30, 10, 10000,
		50, 30, 90, 2, 6, 5, 120, 50, 50000,
		200, 60, 180, 3, 10, 10, 300, 100, 200000};
	static int[] AchievementReward = {
		200, 300, 300, 300, 300, 300, 200, 200, 500,
		500, 800, 800, 800, 800, 800, 500, 500, 1000,
		1000, 2000, 2000, 2000, 2000, 2000, 1000, 1000, 3000};

	// Odd car numbers are bought with coins (type 0), even ones with diamonds (type 1); car 1 is
	// owned from the start.
	static float[] BuyCarType = {0, 1, 0, 1, 0, 1, 0, 1, 0, 1};
	static float[] CarsCoinCost = {0, 0, 5000, 0, 12000, 0, 25000, 0, 45000, 0};
	static float[] CarsDiamondCost = {0, 30, 0, 60, 0, 100, 0, 150, 0, 220};

	// Coins for the next upgrade from level 0..4 (5 is Full).
	static int[] CarUpgradeCost = {500, 1000, 2000, 3500, 5000};

	// Base bars of the four attributes (acceleration, deceleration, fuel, magnet time) per car.
	static int[,] CarBaseInformation = {
		{3, 3, 4, 3}, {5, 4, 4, 4}, {5, 5, 5, 5}, {7, 6, 5, 6}, {7, 7, 7, 6},
		{9, 8, 7, 8}, {9, 9, 9, 8}, {11, 10, 9, 10}, {12, 11, 11, 11}, {14, 13, 12, 13}};

	public static float GetCarsAcc(int CarIndex)
	{
		return CarsAcc[CarIndex];
	}

	public static float GetDec(int CarIndex, int UpgradeLevel)
	{
		return CarsDec[CarIndex] + UpgradeLevel * DecUpgrade;
	}

	public static float GetSlopeValue(int Level)
	{
		return SlopeValue[Level];
	}

	public static int GetMissionTarget(int Index)
	{
		return MissionTarget[Index];
	}

	public static int GetMissionReward(int Index)
	{
		return MissionReward[Index];
	}

	public static int GetAchievementTarget(int Index)
	{
		return AchievementTarget[Index];
	}

	public static int GetAchievementReward(int Index)
	{
		return AchievementReward[Index];
	}

	public static float GetBuyCarType(int CarIndex)
	{
		return BuyCarType[CarIndex];
	}

	public static float GetCarsCoinCost(int CarIndex)
	{
		return CarsCoinCost[CarIndex];
	}

	public static float GetCarsDiamondCost(int CarIndex)
	{
		return CarsDiamondCost[CarIndex];
	}

	public static int GetCarUpgradeCost(int UpgradeLevel)
	{
		return CarUpgradeCost[UpgradeLevel];
	}

	public static int GetCarBaseInformation(int CarIndex, int InformationIndex)
	{
		return CarBaseInformation[CarIndex, InformationIndex];
	}
}
