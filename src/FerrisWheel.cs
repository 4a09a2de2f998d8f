using UnityEngine;

public class FerrisWheel : MonoBehaviour 
{
	public Transform Wheel;

	public Transform[] Box;

	private int Angle = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Angle cycles 0 to 1199; times 0.3 gives 0 to 359.7 degrees, one turn per 1200 frames.
		Angle = (Angle + 1)%1200;

		Wheel.localEulerAngles = new Vector3(Angle * 0.3f,0,0);

		for(int i = 0;i < Box.Length;i++)
		{
			Box[i].localEulerAngles = new Vector3(Angle * -0.3f,0,0);
		}
	}
}
