using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drives the VR car along the track: the ride starts once IsStarted is set (the start target),
/// and End is set when the car arrives (CameraRay then shows the end panel).
/// </summary>
public class CarRun : MonoBehaviour
{
	public static bool IsStarted;
	public static bool End;

	public Transform Path;			// the track's points, in order, as its children
	public float RideTime = 60.0f;	// seconds for the whole track

	private bool IsRunning;

	void Awake()
	{
		IsStarted = false;
		End = false;
	}

	void Update()
	{
		if (!IsStarted || IsRunning)
		{
			return;
		}
		IsRunning = true;
		Vector3[] Points = new Vector3[Path.childCount];
		for (int i = 0; i < Points.Length; i++)
		{
			Points[i] = Path.GetChild(i).position;
		}
		transform.DOPath(Points, RideTime, PathType.CatmullRom, PathMode.Full3D)
			.SetLookAt(0)
			.SetEase(Ease.Linear)
			.OnComplete(RideEnd);
	}

	void RideEnd()
	{
		End = true;
	}
}
