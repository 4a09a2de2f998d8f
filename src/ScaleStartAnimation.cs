using UnityEngine;

/// <summary>
/// Grow animation driven by repeated calls. The first call captures the target at scale 0. Each
/// call then adds 0.09 and returns false until the scale reaches at least 1. The final call sets
/// full scale, restores the Mask child that the end animation hid, releases the target and returns
/// true.
/// </summary>
public class ScaleStartAnimation : AnimationBase {

	private static ScaleStartAnimation StaticObject;

	private float ScaleValue;

	private ScaleStartAnimation(){

	}
	//设置动画中对象的缩放，实现放大动画
	public override bool AnimationPlay(Transform TargetTransform){
		// With no new target and no animation running, this reports completion at once.
		if(TargetTransform==null&&this.TargetTransform== null)return true;
		if(this.TargetTransform==null){//如果对象为空，开始播放动画
			ScaleValue = 0;
			this.TargetTransform = TargetTransform;
			this.TargetTransform.localScale = new Vector3(ScaleValue,ScaleValue,1);
		}
		if(ScaleValue<1){
			ScaleValue += 0.09f;
			// The argument is scaled, not the captured field, so the caller must keep passing the
			// same transform until true is returned.
			TargetTransform.localScale = new Vector3(ScaleValue,ScaleValue,1);
			return false;
		}else{
			// The last step can pass 1, so the scale is pinned back to exactly one here.
			TargetTransform.localScale = Vector3.one;
			TargetTransform.Find("Mask").localScale = Vector3.one;
			this.TargetTransform = null;
			return true;
		}
		
	}
	//单例
	public static AnimationBase GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new ScaleStartAnimation();
		}
		return StaticObject;
	}
}
