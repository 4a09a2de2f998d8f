// Stand-in for DOTween's PathType, PathMode and Ease (written from the game's calls).
namespace DG.Tweening
{
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }
	// OutQuad is DOTween's default ease (used by tweens that never call SetEase).
	public enum Ease { Linear, OutQuad }
}
