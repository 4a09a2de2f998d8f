/*
 * Cheer state in which four passengers raise their hands at moderate speed; in every other case
 * the call is passed to the next link.
 */
using UnityEngine;
using System.Collections.Generic;
//乘客欢呼4个乘客类
public class FourPassengersRaise : Passenger{
	public FourPassengersRaise(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
		Cheer = new List<int>();
		Sit = new List<int>();
		// Target count of cheering passengers that PassengersCheer adds or removes toward.
		CheerNumber = 4;
	}
	//游戏行为
	public override void PassengersBehavior ()
	{
		// Reached only after PassengersSit and TwoPassengersRaise have declined, so in practice
		// this catches speeds above 0.5 up to 0.7; at 0.8 control moves on to SixPassengersRaise.
		if(Data.TheCarEventValue== 0&&Data.TheCurrentRealSpeed<=0.7f&&!Data.TheGameSuccess){
			PassengersCheer();
		}else{
			if(NextState != null)NextState.PassengersBehavior();
		}
		
	}
}
