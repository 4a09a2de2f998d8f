// Stand-in for NGUI's NGUITools (written from the game's calls), plus the host's touch calls:
// a touch sends its message to the object's scripts (UIEventListener turns it into its delegate).
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void Tap(GameObject go)
	{
		if (go.activeInHierarchy) go.SendMessage("OnClick");
	}
}
