/*
 * Rolls each car's first child about its local z axis, then runs NextState, making this one link
 * in a chain of CarAttribute steps. Event values 1, 2, 5 and 6 pick a peak roll and easing rate,
 * and 0 eases the roll back toward zero.
 */
using UnityEngine;
using DG.Tweening;

public class CarRoll : CarAttribute
{
	float[] TargetRollGrade;
	bool IsRoll;
	public CarRoll(CarAttribute NextState)
	{
		Data = GameTemporaryData.GetGameDataObject ();
		this.NextState = NextState;
		TargetRollGrade = new float[Data.TheCars.Length]; 
	}

	public override void CarBehaviour ()
	{
		if (Data.TheCarEventValue == 0) 
		{
			Roll (0, 0, 0.05f);
		} 

		else 
		{
			IsRoll = true;
			if (Data.TheCarEventValue == 2 || Data.TheCarEventValue == 1) 
			{
				Roll (70, 5, 0.04f);
			} 

			else if (Data.TheCarEventValue == 6 || Data.TheCarEventValue == 5) 
			{
				Roll (40, 2, 0.05f);
			}
		}
		if (NextState != null) 
		{
			NextState.CarBehaviour ();
		}
	}

	void Roll(float MaxRollGrade, float DecreaseGrade, float GradeLerp)
	{
		if (!IsRoll) {
			return; }
		int RollDirection = 1;
		if (Data.TheCarEventValue == 6 || Data.TheCarEventValue == 2) {
			RollDirection = -RollDirection;
		}

		for (int Num = 0; Num < Data.TheCars.Length; Num++) 
		{
			// The target shrinks with car index. For event 2, car 2 aims at -(70 - 2*5) = -60.
			// Rotate adds this amount on every call, so it acts as a rate.
			TargetRollGrade [Num] = Mathf.Lerp (TargetRollGrade [Num], (MaxRollGrade - Num * DecreaseGrade) * RollDirection, GradeLerp);
			Data.TheCars [Num].transform.GetChild(0).Rotate(new Vector3(0, 0, TargetRollGrade[Num]), Space.Self);
		}

		// Rolling stops only once the lead car's value is exactly zero.
		if (TargetRollGrade [0] == 0) {
			IsRoll = false;
		}
	}

	public void RollGradeReset()
	{
		for (int Num = 0; Num < TargetRollGrade.Length; Num++) 
		{
			TargetRollGrade[Num] = 0;
		}
		IsRoll = false;
	}
}
