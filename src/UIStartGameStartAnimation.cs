using UnityEngine;

/// <summary>
/// Slide-up animation. The first call captures the target's starting y. Each call then raises it by
/// 100 and returns false while y is below 0. The final call snaps the target to y 68, releases it
/// and returns true.
/// </summary>
public class UIStartGameStartAnimation : AnimationBase {

	private static UIStartGameStartAnimation StaticObject;
	private float YPosition;//y轴的位置

	private UIStartGameStartAnimation(){

	}
	//父亲组件移动到设定位置
	public override bool AnimationPlay(Transform TargetTransform)
	{
		if(TargetTransform==null&&this.TargetTransform==null)return true;
		if(this.TargetTransform == null){
			// Only y is taken from the target; x and z are forced to 0 on every step.
			YPosition = TargetTransform.localPosition.y;
			this.TargetTransform = TargetTransform;
		}

		// From -500, five calls reach 0 and the sixth snaps to 68. A start that is already at 0 or
		// above snaps on the first call.
		if(YPosition<0){
			YPosition += 100;
			TargetTransform.localPosition = new Vector3(0,YPosition,0);
			return false;
		}else{
			// The final y of 68 sits above the 0 where the stepping stops, so the last call jumps
			// the panel upward.
			TargetTransform.localPosition = new Vector3(0,68,0);
			this.TargetTransform = null;
			return true;

		}
		
	}
	//单例
	public static UIStartGameStartAnimation GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new UIStartGameStartAnimation();
		}
		return StaticObject;
	}
}
