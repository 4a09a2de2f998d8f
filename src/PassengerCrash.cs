/*
 * Throws passengers out of their seats during crash events. For events 1 and 2 there is a delay
 * before the throw, while events 7 and 8 throw at once and enable their box colliders. For any
 * other event the wait counter is cleared and the call goes down the chain. CrashReset disables
 * the colliders and stops the rigidbodies, but seating the passengers again is done by
 * LoadPassengers.SetPassengersPosition.
 */
using UnityEngine;
//乘客碰撞类
public class PassengerCrash : Passenger {
	/// <summary>
	/// The delay is counted in calls to PassengersBehavior, not in seconds.
	/// </summary>
	private const int CrashWaitTime = 40;//碰撞等待时间
	private int WaitForCrash;//等待碰撞时间
	//构造函数
	public PassengerCrash(Passenger NextState){
		this.NextState = NextState;
		Data = GameTemporaryData.GetGameDataObject();
		PassengersTransform = new Transform[Data.ThePassengersNumber];
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i] = Data.ThePassengers[i].transform;
		}
	}
	//游戏行为
	public override void PassengersBehavior ()
	{
		if(Data.TheCarEventValue ==1 || Data.TheCarEventValue ==2){//如果状态为碰撞，等待碰撞时间之后进入碰撞行为
			// The counter climbs over 40 calls; on the 41st, Crash runs and the counter moves to
			// 41, so neither branch fires again until the counter is reset.
			if(WaitForCrash < CrashWaitTime){
				WaitForCrash++;
			}else if(WaitForCrash == CrashWaitTime){
				Crash();
				WaitForCrash++;
			}
		}else if(Data.TheCarEventValue == 7 ||Data.TheCarEventValue == 8){//大碰撞状态则乘客飞起来
			// Crash runs on every call during these events, but passengers already thrown have
			// state -2 and are skipped.
			Crash();
			SetBoxColliderEnable(true);//设置box碰撞体可用
			
		}else{//碰撞环境不满足，重置状态
			// During crash events the call is not passed on, so the sit and cheer links stay idle.
			WaitForCrash = 0;
			if(NextState != null)NextState.PassengersBehavior();
		}
		
	}
	//碰撞行为
	private void Crash(){
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			// Only seated or cheering passengers are thrown; setting state -2 afterwards keeps
			// each passenger from being thrown twice.
			if(Data.ThePassengersState[i] ==0 ||Data.ThePassengersState[i] ==1||Data.ThePassengersState[i] ==2){
				// The integer Random.Range excludes its upper bound, so any of the cars 0 to 5 can
				// be picked.
				int CarIndex = Random.Range(0,6);//随机一辆小车的自身坐标系作为乘客的碰撞方向量标系
				Vector3 CarUpVector = Data.TheCars[CarIndex].transform.GetChild(0).GetChild(0).up;
				Vector3 CarForwardVector = Data.TheCars[CarIndex].transform.GetChild(0).GetChild(0).forward;
				
				PassengersTransform[i].parent = null;
				PassengersTransform[i].animation.CrossFade("tuogui",.2f);
				PassengersTransform[i].animation.wrapMode = WrapMode.Loop;
				PassengersTransform[i].rigidbody.useGravity = true;
				Data.ThePassengersState[i] = -2;
				// The launch velocity adds the car's up and forward directions, each scaled by a
				// random value from 3 to 7.
				PassengersTransform[i].rigidbody.velocity =CarUpVector*Random.Range(3.0f,7.0f)+CarForwardVector*Random.Range(3.0f,7.0f);
			}
		}
	}
	//重置方法
	public void CrashReset(){
		WaitForCrash = 0;
		SetBoxColliderEnable(false);
		SetPersonStatic();
		
	}
	//设置box碰撞体可用方法
	private void SetBoxColliderEnable(bool IsEnable){
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i].GetComponent<BoxCollider>().enabled = IsEnable;
		}
	}
	//设置乘客物体的刚体的静止
	private void SetPersonStatic(){
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			PassengersTransform[i].rigidbody.useGravity = false;
			PassengersTransform[i].rigidbody.velocity = Vector3.zero;
			PassengersTransform[i].rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
