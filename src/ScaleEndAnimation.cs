/*
 * Shrink animation driven by repeated calls. The first call captures the target, sets its scale to
 * 1 and hides its Mask child. Each call then lowers the scale by 0.08 and returns false, until the
 * scale falls to 0 or below. The next call sets the scale to zero, releases the target and returns
 * true.
 */
using UnityEngine;

public class ScaleEndAnimation : AnimationBase {//缩小动画

	private static ScaleEndAnimation StaticObject;
	
	private float ScaleValue;
	
	private ScaleEndAnimation(){
		
	}
	//设置动画中对象缩放，实现缩小动画
	public override bool AnimationPlay(Transform TargetTransform){
		// With no new target and no animation running, this reports completion at once.
		if(TargetTransform==null&&this.TargetTransform==null)return true;
		if(this.TargetTransform == null){
			ScaleValue = 1;
			this.TargetTransform = TargetTransform;
			this.TargetTransform.localScale = new Vector3(ScaleValue,ScaleValue,1);
			TargetTransform.Find("Mask").localScale = Vector3.zero;
		}
		if(ScaleValue>0){
			ScaleValue -= 0.08f;
			// The argument, not the captured field, is scaled, so the caller must pass the same
			// transform on every call until true is returned.
			TargetTransform.localScale = new Vector3(ScaleValue,ScaleValue,1);
			return false;
		}else{
			TargetTransform.localScale = Vector3.zero;
			this.TargetTransform = null;
			return true;
		}
		
	}
	//单例
	public static AnimationBase GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new ScaleEndAnimation();
		}
		return StaticObject;
	}
}
