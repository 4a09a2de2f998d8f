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

	public static void Press(GameObject go, bool pressed)
	{
		if (go.activeInHierarchy) go.SendMessage("OnPress", pressed);
	}

	public static void Drag(GameObject go, Vector2 delta)
	{
		if (go.activeInHierarchy) go.SendMessage("OnDrag", delta);
	}
}
