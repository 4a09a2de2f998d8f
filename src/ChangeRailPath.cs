using UnityEngine;
using DG.Tweening;

//改变轨道路径类
public class ChangeRailPath : DotweenPath{
	public ChangeRailPath(){//设置改变轨道的路线
		Data = GameTemporaryData.GetGameDataObject();
		// Without rail points the constructor stops here and TPath stays null.
		if(Data.TheRailPointsForChangeRailPath==null)return;
		TPath = new Tweener[6];
		SetStartPosition();
		TotalTime = 10;
		PathPoint = Data.TheRailPointsForChangeRailPath;
		// A probe tween on the first object is forced to initialise only so its path length can be
		// read; that length then becomes the duration and the probe is killed.
		TPath[0] = Data.TheObjectForChangeRail[0].transform.DOPath(PathPoint,TotalTime,PathType.CatmullRom,PathMode.Full3D)
						.SetLookAt(0);
		TPath[0].ForceInit();
		TotalTime = TPath[0].PathLength();
		TPath[0].Kill(false);
		for(int i = 0;i<Data.TheCars.Length;i++){
			TPath[i] = Data.TheObjectForChangeRail[i].transform.DOPath(PathPoint,TotalTime,PathType.CatmullRom,PathMode.Full3D)
				.SetLookAt(0)
				.SetEase(Ease.Linear);
			// Rewinds each new tween to its start point.
			TPath[i].Goto(0);
		}
	}
	
	public override Tweener[] TweenerPath()
	{
		return TPath;
	}
	//设置对象初始位置，与小车位置相同
	private void SetStartPosition(){
		for(int i = 0;i<6;i++){
			Data.TheObjectForChangeRail[i].transform.position = Data.TheCars[i].transform.position;
		}
	}
}
