/*
 * Every physics step, places Follow at a fixed offset behind and above Target and eases Follow's
 * rotation toward Target's rotation.
 */
using UnityEngine;
// 摄像机镜头跟随目标类、设置camera.transform的位置和旋转
public class CameraFollow : MonoBehaviour
{
	public Transform Target;
	public Transform Follow;
	private Vector3 FollowPosition;
	private Quaternion FollowRotation;
	
	
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		this.FirstView(); //设置为第一视角
	}

	void FirstView ()
	{                                                               
		// The offset is measured in Target's own axes: 2.5 units up and 2.5 units back. The
		// position snaps into place with no smoothing.
		FollowPosition = Target.position + Target.up * 2.5f + Target.forward * (-2.5f); //看 线 设置镜头远近                              
		// A Slerp factor of 0.3 per FixedUpdate closes 30% of the remaining angle each step, so
		// the lag behind Target shrinks geometrically.
		FollowRotation = Quaternion.Slerp (FollowRotation, Target.rotation, 0.3f);       //最近的位置 重叠                                      
		Follow.position = FollowPosition;                                                //设置摄像机位置                                      
		Follow.rotation = FollowRotation;                                                //设置旋转角度                                     
	}                                                                                     
}
