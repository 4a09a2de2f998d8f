using UnityEngine;

//小车事件类
public class CarEvent : MonitorEvent {
	private const float LEANRANGE = 0.1f;//接近弯道极限的速度范围
	private int Value;
	public CarEvent(){
		Data = GameTemporaryData.GetGameDataObject();
	}
	/// <summary>
	/// 0 calm; in a curve (TheRailSitutation 1 left, 2 right) a speed within LEANRANGE below the
	/// rail's limit gives 5/6 (leaning), above it 1/2 (flying off), kept until ReSet; none under a
	/// shield (TheShieldTime).
	/// </summary>
	public override int EventValue(){
		if(Value == 1 || Value == 2)return Value;
		Value = 0;
		if(Data.TheRailSitutation != 0 && Data.TheShieldTime <= 0){
			float Limit = Data.TheWrapSlider[Data.TheRailSign[Data.TheCurrentRailNumber]];
			if(Data.TheCurrentRealSpeed > Limit){
				Value = Data.TheRailSitutation;
			}else if(Data.TheCurrentRealSpeed > Limit - LEANRANGE){
				Value = Data.TheRailSitutation + 4;
			}
		}
		return Value;
	}
	public void ReSet(){
		Value = 0;
	}
}
