/*
 * Shop panel grow animation. The first call captures the target at scale 0. Each call then adds
 * 0.035 to x and y and returns false until the scale reaches 1. The final call sets full scale,
 * releases the target and returns true.
 */
using UnityEngine;

public class UIShopStartAnimation : AnimationBase {//商店界面出现动画

	private static UIShopStartAnimation StaticObject;
	
	private float Scale;
	private UIShopStartAnimation(){
		
	}
	//设置动画中对象的缩放，实现放大功能
	public override bool AnimationPlay(Transform TargetTransform)
	{
		// With no new target and no animation running, this reports completion at once.
		if(TargetTransform==null&&this.TargetTransform==null)return true;
		if(this.TargetTransform==null){
			this.TargetTransform = TargetTransform;
			this.TargetTransform.localScale = Vector3.zero;
			Scale = 0;
		}
		
		if(Scale<1){
			// From 0, about 29 steps are needed to pass 1.
			Scale += 0.035f;
			// The argument is scaled, so the same transform must be passed on each call.
			TargetTransform.localScale = new Vector3(Scale,Scale,1);
			return false;
		}else{
			TargetTransform.localScale = Vector3.one;
			this.TargetTransform = null;
			return true;
			
		}
		
	}
	//单例
	public static UIShopStartAnimation GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new UIShopStartAnimation();
		}
		return StaticObject;
	}
}
