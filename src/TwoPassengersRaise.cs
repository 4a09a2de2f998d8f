/*
 * Cheer state in which two passengers raise their hands at low speed; in every other case the call
 * goes to FourPassengersRaise.
 */
using UnityEngine;
using System.Collections.Generic;
//乘客欢呼2个乘客类
public class TwoPassengersRaise : Passenger{
	public TwoPassengersRaise(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
		Cheer = new List<int>();
		Sit = new List<int>();
		CheerNumber = 2;
	}
	//游戏行为
	public override void PassengersBehavior ()
	{
		// PassengersSit runs first and takes speeds of 0.3 or less, so this link handles speeds
		// above 0.3 up to 0.5; at 0.6 control moves on.
		if(Data.TheCarEventValue== 0&&Data.TheCurrentRealSpeed<=0.5f&&!Data.TheGameSuccess){
			PassengersCheer();
		}else{
			if(NextState != null)NextState.PassengersBehavior();
		}
		
	}
}
