/*
 * Cheer state in which all passengers raise their hands: when the car moves fast in event 0, or
 * keeps moving after the game is won. Otherwise the call goes to LoadPassengers.
 */
using UnityEngine;
using System.Collections.Generic;
//乘客欢呼所有乘客类
public class SixPassengersRaise : Passenger{
	public SixPassengersRaise(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
		Cheer = new List<int>();
		Sit = new List<int>();
		CheerNumber = 6;
	}
	//游戏行为
	public override void PassengersBehavior ()
	{

		// A won game whose speed is below 0.01 is caught earlier by PassengersSit. A speed above
		// 0.7 in event 0 skips the slower raise links, which have already declined.
		if((Data.TheCarEventValue== 0&&Data.TheCurrentRealSpeed>0.7f)||
		   (Data.TheGameSuccess&&Data.TheCurrentRealSpeed>0.01f))
			PassengersCheer();
		else
			if(NextState != null)NextState.PassengersBehavior();
		
	}
}
