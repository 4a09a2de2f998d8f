using UnityEngine;

// Base of the panel animations; AnimationPlay runs every frame and returns true when done.
public abstract class AnimationBase {
	protected Transform TargetTransform;

	public abstract bool AnimationPlay(Transform TargetTransform);
}
