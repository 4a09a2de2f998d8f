/*
 * Builds one linear path tween per car along the normal rail points, with the duration set to the
 * path length. GetPathLength and TweenerPath expose the results.
 */
using UnityEngine;
using DG.Tweening;

//普通车路径类
public class NormalPath : DotweenPath{
	
	public NormalPath(){
		Data = GameTemporaryData.GetGameDataObject();
		TPath = new Tweener[6];
		TotalTime = 10;
		PathPoint = Data.TheRailPointsForNoramlPath;//得到路径点
		// A probe tween on the first car is forced to initialise so its path length can be read;
		// it is then killed without completing.
		TPath[0] = Data.TheCars[0].transform.DOPath(PathPoint,TotalTime,PathType.CatmullRom,PathMode.Full3D)
					.SetLookAt(0);//对第一辆小车设置路径
		TPath[0].ForceInit();
		// With a linear ease, a duration equal to the length gives a constant speed of one path
		// unit per second.
		TotalTime = TPath[0].PathLength();
		TPath[0].Kill(false);
		for(int i = 0;i<Data.TheCars.Length;i++){
			TPath[i] = Data.TheCars[i].transform.DOPath(PathPoint,TotalTime,PathType.CatmullRom,PathMode.Full3D)
				.SetLookAt(0)
				.SetEase(Ease.Linear);
			
			
		}
	}
	
	
	/// <summary>
	/// After construction, TotalTime holds the path length, not the original value of 10.
	/// </summary>
	public float GetPathLength(){
		return TotalTime;
	}
	public override Tweener[] TweenerPath()
	{
		return TPath;
	}
}
