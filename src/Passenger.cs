/*
 * Shared base for the passenger state chain. Each link either handles PassengersBehavior itself or
 * forwards it to NextState. The cheering links use CalculateState, Add and Delete to move
 * passengers between the Sit and Cheer lists and to write the shared state array. State 0 means
 * sitting, and 1 or 2 means cheering.
 */
using UnityEngine;
using System.Collections.Generic;

//乘客类
public abstract class Passenger {
	protected GameTemporaryData Data;
	protected Transform[] PassengersTransform;
	protected int CheerNumber;
	protected List<int> Sit;
	protected List<int> Cheer;
	protected Passenger NextState;
	public abstract void PassengersBehavior();


	//添加动画
	protected void Add(int RaiseNumber){
		
		// Moves random sitters into Cheer until the target is met, or stops early when nobody is
		// left sitting. With a target of 4 and 1 already cheering, up to 3 passengers are raised.
		int AddRange = RaiseNumber-Cheer.Count;
		int SitIndex = 0,PassIndex = 0;
		for(int i = 0;i<AddRange;i++){
			if(Sit.Count==0)return;
			SitIndex = Random.Range(0,Sit.Count);
			PassIndex = Sit[SitIndex];
			Sit.Remove(PassIndex);
			Cheer.Add(PassIndex);
			
			Data.ThePassengersState[PassIndex] = 1;
			// A slow raise_hand clip starts at once, then cross-fades over 0.2 into a looping
			// sit_cheer clip.
			PassengersTransform[PassIndex].animation["raise_hand"].speed = 0.1f;
			PassengersTransform[PassIndex].animation.CrossFade("raise_hand",0f);
			
			PassengersTransform[PassIndex].animation["sit_cheer"].speed = 0.5f;
			PassengersTransform[PassIndex].animation.wrapMode = WrapMode.Loop;
			PassengersTransform[PassIndex].animation.CrossFade("sit_cheer",.2f);
			
		}
	}
	
	//删除动画
	protected void Delete(int RaiseNumber){
		// Returns random cheerers to their seats until only the target number are still cheering,
		// and plays hands_down once for each.
		int DeleteRange = Cheer.Count - RaiseNumber;
		int CheerIndex = 0,PassIndex = 0;
		for(int i = 0;i<DeleteRange;i++){
			CheerIndex = Random.Range(0,Cheer.Count);
			PassIndex = Cheer[CheerIndex];
			Cheer.Remove(PassIndex);
			Sit.Add(PassIndex);
			
			Data.ThePassengersState[PassIndex] = 0;
			PassengersTransform[PassIndex].animation.wrapMode = WrapMode.Once;
			PassengersTransform[PassIndex].animation.CrossFade("hands_down",0f);
		}
	}
	
	
	//计算数据状态，坐的的加到Sit，站着的加到Cheer
	protected void CalculateState(){
		// Both lists are rebuilt from the shared state on every call. Any other state, such as -2
		// after a crash, is left out of both lists, so those passengers are never picked.
		Cheer.RemoveRange(0,Cheer.Count);
		Sit.RemoveRange(0,Sit.Count);
		for(int i = 0;i<Data.ThePassengersNumber;i++){
			int State = Data.ThePassengersState[i];
			if(State == 0){
				Sit.Add(i);
			}else if(State == 1||State ==2){
				Cheer.Add(i);
			}
		}
	}
	
	//乘客欢呼
	protected void PassengersCheer(){
		// Grows or shrinks the cheering group to CheerNumber, and does nothing when the count
		// already matches.
		CalculateState();
		if(Cheer.Count<CheerNumber){
			Add(CheerNumber);
		}else if(Cheer.Count>CheerNumber){
			Delete(CheerNumber);
		}
		
	}
}
