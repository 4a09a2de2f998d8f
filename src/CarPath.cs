using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Moves the cars along the track by TheCurrentRealSpeed: way 0 is NormalPath, way 1 is
/// ChangeRailPath (the other branch), taken when TheChangeRail is set before the branch.
/// The path tweens last their length, so a tween's time is the distance along it.
/// </summary>
public class CarPath : CarAttribute {
	public const float SPEED = 0.5f;//速度为1时每帧走的距离
	private const float CARSPACE = 2.5f;//车厢间距
	private Tweener[][] Tweens = new Tweener[2][];
	private List<Transform>[] Points = {new List<Transform>(),new List<Transform>()};//路径点
	private List<int>[] Rails = {new List<int>(),new List<int>()};//路径点所在的铁轨
	private List<float>[] Distance = {new List<float>(),new List<float>()};//路径点的距离
	private float[] Length = new float[2];
	private float BranchDistance;//分岔点的距离
	private float StartDistance;
	private float HeadDistance;//车头走过的距离
	private int Way;
	public CarPath(CarAttribute NextState){
		Data = GameTemporaryData.GetGameDataObject();
		this.NextState = NextState;
		// A path tween starts from its target's position, so the cars wait at the first point.
		for(int i = 0;i < Data.TheCars.Length;i++){
			Data.TheCars[i].transform.position = Data.TheRailPointsForNoramlPath[0];
		}
		Tweens[0] = new NormalPath().TweenerPath();
		Tweens[1] = new ChangeRailPath().TweenerPath();
		for(int i = 0;i < 2;i++){
			if(Tweens[i] != null)ReadPoints(i);
		}
		// The ways share their points up to the branch.
		for(int i = 1;Tweens[1] != null && i < Points[1].Count && i < Points[0].Count && Points[1][i] == Points[0][i];i++){
			BranchDistance = Distance[0][i];
		}
		StartDistance = (Data.TheCars.Length - 1) * CARSPACE;
		CarPositionReset();
	}

	public override void CarBehaviour(){
		if(Data.TheCarEventValue != 1 && Data.TheCarEventValue != 2){
			if(HeadDistance < BranchDistance){
				Way = Data.TheChangeRail ? 1 : 0;
			}
			HeadDistance = Mathf.Clamp(HeadDistance + Data.TheCurrentRealSpeed * SPEED,StartDistance,Length[Way] - 0.01f);
			MoveCars();
		}
		if(NextState != null){
			NextState.CarBehaviour();
		}
	}

	// The points and rails in LoadRail's order (right child first on way 0, left on way 1).
	private void ReadPoints(int WayId){
		int i = 0;
		while(i != -1){
			Transform Rail = Data.TheRailObject[i].transform;
			int RayNum = (Rail.GetChildCount() - 1) / 5;
			for(int j = 0;j < RayNum - 1;++j){
				Points[WayId].Add(Rail.GetChild(RayNum * 2 + j));
				Rails[WayId].Add(i);
			}
			int First = WayId == 0 ? Data.TheRightChild[i] : Data.TheLeftChild[i];
			i = First != -1 ? First : (WayId == 0 ? Data.TheLeftChild[i] : Data.TheRightChild[i]);
		}
		// Chord lengths scaled to the tween's path length.
		Tweens[WayId][0].ForceInit();
		Length[WayId] = Tweens[WayId][0].PathLength();
		float Sum = 0;
		Distance[WayId].Add(0);
		for(int j = 1;j < Points[WayId].Count;j++){
			Sum += Vector3.Distance(Points[WayId][j - 1].position,Points[WayId][j].position);
			Distance[WayId].Add(Sum);
		}
		for(int j = 0;j < Distance[WayId].Count;j++){
			Distance[WayId][j] = Distance[WayId][j] * Length[WayId] / Sum;
		}
	}

	// A tween that reaches its end is killed, so the head stops just short of it.
	private void MoveCars(){
		for(int i = 0;i < Data.TheCars.Length;i++){
			Tweens[Way][i].Goto(HeadDistance - i * CARSPACE);
			if(Way == 1){
				Data.TheCars[i].transform.position = Data.TheObjectForChangeRail[i].transform.position;
				Data.TheCars[i].transform.rotation = Data.TheObjectForChangeRail[i].transform.rotation;
			}
		}
		int Point = 0;
		while(Point < Points[Way].Count - 2 && Distance[Way][Point + 1] <= HeadDistance){
			Point++;
		}
		Data.TheMidPoint = Points[Way][Point];
		Data.TheNextMidPoint = Points[Way][Point + 1];
		Data.TheCurrentRailNumber = Rails[Way][Point];
		string Direction = Data.TheDirection[Data.TheCurrentRailNumber];
		Data.TheRailSitutation = Direction == "Left" ? 1 : (Direction == "Right" ? 2 : 0);
	}

	public void CarPositionReset(){
		Data.TheChangeRail = false;
		Way = 0;
		HeadDistance = StartDistance;
		MoveCars();
	}
}
