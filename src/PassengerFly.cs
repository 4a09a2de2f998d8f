using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// While the car leans (event 5/6) a seated rider is thrown out of the curve every FLYWAITTIME
/// frames (state -1, TheFlyId for the scream); TheLeftPassengers counts the riders still aboard.
/// </summary>
public class PassengerFly : Passenger {
	private const int FLYWAITTIME = 40;//倾斜多少帧甩出一个乘客
	private int WaitForFly;
	public PassengerFly(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
		Sit = new List<int>();
	}

	public override void PassengersBehavior ()
	{
		if(Data.TheCarEventValue == 5 || Data.TheCarEventValue == 6){
			WaitForFly++;
			if(WaitForFly == FLYWAITTIME){
				Fly();
				WaitForFly = 0;
			}
		}else{
			WaitForFly = 0;
		}
		int Left = 0;
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			if(Data.ThePassengersState[i] >= 0)Left++;
		}
		Data.TheLeftPassengers = Left;
		if(NextState != null)NextState.PassengersBehavior();
	}

	private void Fly(){
		Sit.Clear();
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			if(Data.ThePassengersState[i] >= 0)Sit.Add(i);
		}
		if(Sit.Count == 0)return;
		int Id = Sit[Random.Range(0,Sit.Count)];
		// Out of the curve: the seat's right in a left curve (5), its left in a right one (6).
		Transform Seat = PassengersTransform[Id].parent;
		float Side = Data.TheCarEventValue == 5 ? 1 : -1;
		PassengersTransform[Id].parent = null;
		PassengersTransform[Id].animation.CrossFade("tuogui",.2f);
		PassengersTransform[Id].animation.wrapMode = WrapMode.Loop;
		PassengersTransform[Id].rigidbody.useGravity = true;
		PassengersTransform[Id].rigidbody.velocity = Seat.up*Random.Range(3.0f,7.0f)+Seat.right*Side*Random.Range(3.0f,7.0f);
		Data.ThePassengersState[Id] = -1;
		Data.TheFlyId = Id;
	}
}
