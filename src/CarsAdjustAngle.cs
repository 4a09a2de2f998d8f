using UnityEngine;

/// <summary>
/// CarRoll turns each car body (child 0) relative to its current angle, so every frame the body's
/// base local angle, taken at the start, is put back first; the body's right is kept for CarCrash.
/// </summary>
public class CarsAdjustAngle : CarAttribute {
	public CarsAdjustAngle(CarAttribute NextState){
		Data = GameTemporaryData.GetGameDataObject();
		this.NextState = NextState;
		for(int i = 0;i < Data.TheCars.Length;i++){
			Data.TheCarLocalEulerAngles[i] = Data.TheCars[i].transform.GetChild(0).localEulerAngles;
		}
	}

	public override void CarBehaviour(){
		Reset();
		if(NextState != null){
			NextState.CarBehaviour();
		}
	}

	public void Reset(){
		for(int i = 0;i < Data.TheCars.Length;i++){
			Transform Body = Data.TheCars[i].transform.GetChild(0);
			Body.localEulerAngles = Data.TheCarLocalEulerAngles[i];
			Data.TheCarRightVector[i] = Body.right;
		}
	}
}
