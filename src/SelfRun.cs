/*
 * Steps the menu scene's decorative objects one tick per Run call. The constructor looks up the
 * start rod, success marker, air ship, balloons and hint material once, and reads the shared
 * GameTemporaryData. Run then advances each piece in a fixed order. Most steps return early when
 * their object is missing, so Run suits any scene layout. The last step also writes the first
 * car's distance to the success marker back into the shared data.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelfRun
{
	private GameObject StartRod;
	private GameObject SuccessTip;
	private Transform SuccessTipChild;
	private GameObject AirShip;
	private List<GameObject> FireBallons;
	
	private GameTemporaryData Data;
	
	private float Angle;
	private int AirShipFlyDirection;
	private int SpaceTime;
	
	private Material NotifySlowDown;
	
	public SelfRun()
	{
		StartRod = GetSelfRunGameObject.GetStartRod();
		SuccessTip = GetSelfRunGameObject.GetSuccessTip();
		if(SuccessTip != null){
			SuccessTipChild = SuccessTip.transform.GetChild(1);
		}
		AirShip = GetSelfRunGameObject.GetAirShip();
		FireBallons = GetSelfRunGameObject.GetFireBalloons();
		
		Data = GameTemporaryData.GetGameDataObject();
		
		AirShipFlyDirection = 1;
		// Each balloon is raised 100 units once, here; later steps only orbit them.
		if(FireBallons != null){
			for(int i = 0;i < FireBallons.Count;i++){
				FireBallons[i].transform.position += Vector3.up * 100;
			}
		}
	
		
		NotifySlowDown = ConstResources.GetNotifySlowDownMaterial();
	}
	
	private void RunStartRod(){		
		if(StartRod == null)
			return;
		// Starting at 0 and rising 0.5 per call, the rod reaches 90 degrees after 180 calls, and
		// only while the player has started.
		if(Angle < 90 && Data.ThePlayerStart){
			Angle += 0.5f;
			StartRod.transform.GetChild(1).localEulerAngles = new Vector3(-Angle,0,0);
		}
	}
	
	private void RunAirShip(){
		if(AirShip == null)
			return;
		float AirShipHeight = AirShip.transform.position.y;
		// The ship bobs between heights 350 and 400, rising or falling 0.2 per call. Each bound
		// flips its facing, and the low bound first snaps it to 351 so the next call does not flip
		// it again.
		if(AirShipHeight >= 400){
			AirShipFlyDirection = -1;
			AirShip.transform.right = -AirShip.transform.right;
		}else if(AirShipHeight <= 350){
			AirShip.transform.position = new Vector3(AirShip.transform.position.x,351,AirShip.transform.position.z);
			AirShip.transform.right = -AirShip.transform.right;
			AirShipFlyDirection = 1;
		}
		
		// Moving against its own right axis, which each bound reverses, sends the ship back the
		// way it came.
		AirShip.transform.position = AirShip.transform.position - AirShip.transform.right * 0.3f
			+ Vector3.up * AirShipFlyDirection * 0.2f;
	}
	
	private void RunFireBallons(){
		if(FireBallons == null)
			return;
		for(int i = 0;i < FireBallons.Count;i++){
			// Each balloon orbits the world origin at its own speed: index 0 turns 0.01 degrees
			// per call, index 2 turns 0.11.
			FireBallons[i].transform.RotateAround(Vector3.zero,Vector3.up,0.01f + i * 0.05f);
		}
	}
	
	private void SuccessDistance(){
		if(SuccessTipChild == null || Data.TheCars == null)
			return ;
		
		// Only the first car is measured, so TheCars needs at least one entry.
		Data.TheEndDistance = Vector3.Distance(Data.TheCars[0].transform.position,SuccessTipChild.position);	
	
		SuccessTipChild.Rotate(new Vector3(0,10,0));
	
	}

	private void NotifySlowDownUvAnimation(){
		// The blinking hint only runs for levels up to 6.
		if(Data.TheLevel > 6)
			return;
		SpaceTime++;
		// The counter increments first, so values 1 to 19 show offset 0 and 20 to 39 show offset
		// 0.5. At 40 it resets to 0, giving a 40-call blink.
		if(SpaceTime < 20){
			NotifySlowDown.SetTextureOffset("_MainTex",new Vector2(0,0.0f));
		}else if(SpaceTime < 40){
			NotifySlowDown.SetTextureOffset("_MainTex",new Vector2(0,0.5f));
		}else{
			SpaceTime = 0;
		}
	}

	public void Run(){
		NotifySlowDownUvAnimation();
		RunStartRod();
		RunAirShip();
		RunFireBallons();
		SuccessDistance();
	}
}
