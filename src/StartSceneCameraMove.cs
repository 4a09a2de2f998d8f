/*
 * Flies the start-scene camera along the rails on a looping DOTween path. Awake resets the shared
 * temporary data. Start collects the positions of each rail's numbered Mid children, skipping the
 * first ten rails, and tweens along them as a Catmull-Rom path lasting 2000 seconds, repeated 100
 * times. Update zeroes the roll every frame so following the path never tilts the view.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

public class StartSceneCameraMove : MonoBehaviour {

    GameObject Rails;
    GameTemporaryData Data = GameTemporaryData.GetGameDataObject();
    void Awake()
    {
        Data.DataInit();
    }

	// Use this for initialization
	void Start () {
        Rails = GameObject.Find("Rails");
        // SetLookAt(0.0f) turns the camera to face along the path as it moves. The 10 is the path
        // resolution per segment.
        transform.DOPath(GetPath(Rails.transform), 2000, PathType.CatmullRom, PathMode.Full3D, 10, null).SetLookAt(0.0f).SetLoops(100);
	}
	
	// Update is called once per frame
	void Update () {
        // Keeps pitch and yaw from the look-at and forces roll to 0.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);        
    }

    Vector3[] GetPath(Transform RailParent)
    {
        List<Vector3> PathPoints = new List<Vector3>();

        // Rails whose child index is below 10 add no points.
        for (int i = 10; i < RailParent.GetChildCount(); i++)                         
        {                                                            
            Transform CurrentRail = RailParent.GetChild(i);          
            int Num = 1; //这个变量用来记录每个张铁轨上的子结点是第几个              
            while (true)                                             
            {                                                        
                // Names count up from Mid1, and the first missing number ends that rail. With Mid1
                // and Mid3 but no Mid2, only Mid1 is used.
                Transform MidPoint = CurrentRail.transform.FindChild("Mid" + Num);
                if (MidPoint == null)                                          
                    break;
                PathPoints.Add(MidPoint.position);                     
                Num++;                                               
            }                                                        
        }                                                            
        return PathPoints.ToArray();                             
    }
}
