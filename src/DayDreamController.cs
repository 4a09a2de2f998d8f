using UnityEngine;

/// <summary>
/// Daydream: turns the view (the pointer's parent) by the controller's angles.
/// </summary>
public class DayDreamController : MonoBehaviour
{
	void Update()
	{
		transform.localEulerAngles = new Vector3(Platform.GetXDegree(), Platform.GetYDegree(), Platform.GetZDegree());
	}
}
