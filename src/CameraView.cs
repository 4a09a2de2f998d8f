using UnityEngine;

// Base of the camera views; the views form a chain and View runs every frame.
public abstract class CameraView {
	protected GameTemporaryData Data;
	protected Transform TheCamera;
	protected Transform TargetTransform;
	protected CameraView NextState;

	public abstract void View();
}
