// Stand-in for NGUI's UIButtonScale (written from the game's calls: only enabled is used).
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
