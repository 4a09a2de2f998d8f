// Stand-in for NGUI's UIPanel (written from the game's calls).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}
