/*
 * Copies the inspector-assigned skyboxes, car effect and slow-down material into static fields in
 * Awake, so the static getters can return them without a scene reference; before that Awake runs,
 * the getters return null.
 */
using UnityEngine;

public class ConstResources : MonoBehaviour 
{
	public Material[] SkyBox;

	public Transform CarEffect;

	public Material NotifySlowDownMaterial;

	private static Material[] TheSkyBox = null;

	private static Transform TheCarEffect = null;

	private static Material TheNotifySlowDownMaterial = null;

	private void Awake()
	{
		TheSkyBox = SkyBox;

		TheCarEffect = CarEffect;

		TheNotifySlowDownMaterial = NotifySlowDownMaterial;
	}

	public static Material GetSkyBox(int Index)
	{
		// Index is one-based: GetSkyBox(1) returns SkyBox[0], and 0 throws an out-of-range error.
		return TheSkyBox[Index-1];
	}

	public static Transform GetCarEffect()
	{
		return TheCarEffect;
	}

	public static Material GetNotifySlowDownMaterial()
	{
		return TheNotifySlowDownMaterial;
	}
}
