/*
 * Switches the car-front effect from ConstResources on while TheCurrentRealSpeed exceeds 0.7 and
 * off otherwise, exactly 0.7 included, then runs the next attribute in the chain.
 */
using UnityEngine;

//小车特效类：速度快时显示车头特效
public class CarParticleEffect : CarAttribute {
	private const float EFFECTSPEED = 0.7f;//显示特效的速度
	private GameObject Effect;
	public CarParticleEffect(CarAttribute NextState){
		Data = GameTemporaryData.GetGameDataObject();
		this.NextState = NextState;
		Effect = ConstResources.GetCarEffect().gameObject;
	}

	public override void CarBehaviour(){
		Effect.SetActive(Data.TheCurrentRealSpeed > EFFECTSPEED);
		if(NextState != null){
			NextState.CarBehaviour();
		}
	}
}
