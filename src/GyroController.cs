using UnityEngine;

/// <summary>
/// Cardboard: turns the view (the pointer's parent) as the phone turns, from the way it was held
/// when enabled.
/// </summary>
public class GyroController : MonoBehaviour
{
	private Quaternion StartAttitude;

	void Start()
	{
		StartAttitude = Quaternion.Inverse(GetAttitude());
	}

	void Update()
	{
		transform.localRotation = StartAttitude * GetAttitude();
	}

	// The gyro's attitude is right-handed; z and w change sign for Unity's left-handed space.
	Quaternion GetAttitude()
	{
		Quaternion Attitude = Input.gyro.attitude;
		return new Quaternion(Attitude.x, Attitude.y, -Attitude.z, -Attitude.w);
	}
}
