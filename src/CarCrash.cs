using UnityEngine;

/// <summary>
/// On event 1/2 the cars leave the track: they keep their speed along their facing, drift out of
/// the curve and fall for CRASHTIME frames, and the crash view (TheView 4) is shown.
/// </summary>
public class CarCrash : CarAttribute {
	private const int CRASHTIME = 100;//车飞出的帧数
	private const float GRAVITY = 0.01f;//每帧下落加速
	private Vector3[] Velocity;
	private int CrashTime;
	private int ViewBeforeCrash;
	public CarCrash(CarAttribute NextState){
		Data = GameTemporaryData.GetGameDataObject();
		this.NextState = NextState;
		Velocity = new Vector3[Data.TheCars.Length];
	}

	public override void CarBehaviour(){
		if(Data.TheCarEventValue == 1 || Data.TheCarEventValue == 2){
			if(CrashTime == 0){
				StartCrash();
			}
			if(CrashTime < CRASHTIME){
				CrashTime++;
				for(int i = 0;i < Data.TheCars.Length;i++){
					Data.TheCars[i].transform.position += Velocity[i];
					Velocity[i] += Vector3.down * GRAVITY;
				}
			}
		}
		if(NextState != null){
			NextState.CarBehaviour();
		}
	}

	private void StartCrash(){
		ViewBeforeCrash = Data.TheView;
		Data.TheView = 4;
		// Out of the curve: to the right in a left curve (1), to the left in a right one (2).
		float Side = Data.TheCarEventValue == 1 ? 1 : -1;
		for(int i = 0;i < Data.TheCars.Length;i++){
			Velocity[i] = Data.TheCars[i].transform.forward * Data.TheCurrentRealSpeed * CarPath.SPEED
				+ Data.TheCarRightVector[i] * Side * 0.1f + Vector3.up * 0.1f;
		}
	}

	public void CrashReset(){
		if(CrashTime > 0){
			Data.TheView = ViewBeforeCrash;
		}
		CrashTime = 0;
	}
}
