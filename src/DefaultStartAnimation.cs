/*
 * Shared start animation that does nothing: AnimationPlay reports completion on every call, and
 * GetStaticObject lazily creates the single instance.
 */
using UnityEngine;

public class DefaultStartAnimation : AnimationBase {
	private static DefaultStartAnimation StaticObject;

	private DefaultStartAnimation(){

	}
	public override bool AnimationPlay(Transform TargetTransform){
		return true;
	}
	public static DefaultStartAnimation GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new DefaultStartAnimation();
		}
		return StaticObject;
	}
}
