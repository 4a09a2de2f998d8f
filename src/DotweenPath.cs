/*
 * Base for path builders whose constructors fill the shared fields and whose TweenerPath returns
 * the tweens.
 */
using UnityEngine;

//DotWeen路线抽象类
public abstract class DotweenPath{
	protected GameTemporaryData Data;
	protected float TotalTime;
	protected Vector3[] PathPoint;
	protected DG.Tweening.Tweener[] TPath;
	
	public abstract DG.Tweening.Tweener[] TweenerPath();

}
