/*
 * Seated state: when the car is slow and the game is not yet won, or when the game is won and the
 * car has stopped, every cheering passenger puts their hands down. Otherwise the call goes to the
 * next link.
 */
using UnityEngine;
//乘客坐状态类
public class PassengersSit : Passenger{
	public PassengersSit(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		 PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
	}
	//乘客行为
	public override void PassengersBehavior ()
	{
		// Checked before the raise links, so any speed of 0.3 or less ends cheering, even though
		// the raise links would also accept it.
		if((Data.TheCarEventValue == 0&&Data.TheCurrentRealSpeed<=0.3f&&!Data.TheGameSuccess)//小车状态为0，并且速度小于0.3
		   ||(Data.TheGameSuccess&&Data.TheCurrentRealSpeed<0.01f))//游戏成功并且速度为0
		{
			for(int i = 0;i<Data.ThePassengersNumber;i++){
				// Only states 1 and 2 are changed, so seated passengers and thrown passengers with
				// state -2 are left alone.
				if(Data.ThePassengersState[i] ==1||Data.ThePassengersState[i] ==2){
					PassengersTransform[i].animation.wrapMode = WrapMode.Once;
					PassengersTransform[i].animation.CrossFade("hands_down",0f);
					Data.ThePassengersState[i] = 0;
				}
			}
		}else{//否则进入下一个状态
			if(NextState != null)NextState.PassengersBehavior();
		}	
	}
}
