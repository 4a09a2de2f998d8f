// Stand-in for DOTween's ShortcutExtensions (written from the game's calls).
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// The path starts at the transform's position when the tween starts (first update,
		// ForceInit or Goto), then runs through the given points.
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10, Color? gizmoColor = null)
		{
			return new Tweener(target, path, duration, resolution);
		}
	}
}
