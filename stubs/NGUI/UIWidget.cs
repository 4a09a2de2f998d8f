// Stand-in for NGUI's UIWidget (written from the game's calls): base of labels and sprites.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f);
	public int depth;
}
