// Stand-in for NGUI's UISlider (written from the game's calls: value 0..1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
