/*
 * Shared end animation that does nothing: AnimationPlay reports completion on every call, and
 * GetStaticObject lazily creates the single instance.
 */
using UnityEngine;

public class DefaultEndAnimation : AnimationBase {
	private static DefaultEndAnimation StaticObject;

	private DefaultEndAnimation(){

	}
	public override bool AnimationPlay(Transform TargetTransform){
		return true;
	}
	public static DefaultEndAnimation GetStaticObject(){
		if(StaticObject==null){
			StaticObject = new   DefaultEndAnimation();
		}
		return StaticObject;
	}
}
