using UnityEngine;

/// <summary>
/// Slide-down animation. The first call captures the target's starting y. Each call then lowers it
/// by 100 and returns false until y is -500 or below. The final call pins the target at y -500,
/// releases it and returns true.
/// </summary>
public class UIStartGameEndAnimation : AnimationBase {

	private static UIStartGameEndAnimation StaticObject;
	private float YPosition;//便于直接设置y轴

	private UIStartGameEndAnimation(){

	}
	//父对象移动到设定位置
	public override bool AnimationPlay(Transform TargetTransform)
	{
		if(TargetTransform==null&&this.TargetTransform==null)return true;
		if(this.TargetTransform==null){
			// Only y is taken from the target; x and z are forced to 0 on every step.
			YPosition = TargetTransform.localPosition.y;
			this.TargetTransform = TargetTransform;
		}
		
		// From a start of 0, five calls reach -500 and the sixth call returns true. A start that
		// is already at -500 or lower finishes on the first call.
		if(YPosition>-500){
			YPosition -= 100;
			TargetTransform.localPosition = new Vector3(0,YPosition,0);
			return false;
		}else{
			// Pins the final position, so a start that is not a multiple of 100 cannot overshoot.
			TargetTransform.localPosition = new Vector3(0,-500,0);
			this.TargetTransform = null;
			return true;
			
		}
		
	}	
	//单例
	public static UIStartGameEndAnimation GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new UIStartGameEndAnimation();
		}
		return StaticObject;
	}
}
