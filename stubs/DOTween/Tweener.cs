// Stand-in for DOTween's Tweener (written from the game's calls): a path tween on a transform.
// Playing tweens advance by Time.deltaTime in PlayerLoop.AfterUpdate.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		static List<Tweener> tweens = new List<Tweener>();

		static Tweener()
		{
			PlayerLoop.AfterUpdate += UpdateAll;
		}

		static void UpdateAll()
		{
			foreach (Tweener t in tweens.ToArray())
			{
				if (t.killed) continue;
				if (t.target == null) t.Kill();
				else if (t.playing) t.GotoFull(t.elapsed + Time.deltaTime);
			}
		}

		Transform target;
		Vector3[] points;
		float duration;
		int resolution;
		Path path;
		bool lookAt;
		float lookAhead;
		Ease ease = Ease.OutQuad;
		int loops = 1;
		bool autoKill = true;
		TweenCallback onComplete;
		bool playing = true, started, complete, killed;
		float elapsed;  // time including completed loops

		internal Tweener(Transform target, Vector3[] points, float duration, int resolution)
		{
			this.target = target;
			this.points = points;
			this.duration = duration;
			this.resolution = resolution;
			tweens.Add(this);
		}

		void Startup()
		{
			started = true;
			Vector3[] wps = new Vector3[points.Length + 1];
			wps[0] = target.position;
			points.CopyTo(wps, 1);
			path = new Path(wps, resolution);
		}

		void GotoFull(float to)
		{
			if (!started) Startup();
			float total = loops < 0 ? float.MaxValue : duration * loops;
			elapsed = Mathf.Clamp(to, 0f, total);
			bool end = elapsed >= total;
			float perc = duration <= 0f || end ? 1f : (elapsed % duration) / duration;
			if (ease == Ease.OutQuad) perc = perc * (2f - perc);
			Apply(perc * path.length);
			if (!end) { complete = false; return; }
			if (complete) return;
			complete = true;
			playing = false;
			if (onComplete != null) onComplete();
			if (autoKill) Kill();
		}

		// Places the target at the distance along the path, facing a point ahead when SetLookAt was set.
		void Apply(float dist)
		{
			Vector3 pos = path.PointAt(dist);
			target.position = pos;
			if (!lookAt) return;
			float ahead = Mathf.Max(lookAhead * path.length, 0.01f);
			float b = Mathf.Min(dist + ahead, path.length);
			Vector3 dir = path.PointAt(b) - path.PointAt(b - ahead);
			if (dir.sqrMagnitude > 1e-12f) target.rotation = Quaternion.LookRotation(dir, Vector3.up);
		}

		public Tweener SetLookAt(float lookAhead) { lookAt = true; this.lookAhead = lookAhead; return this; }
		public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
		public Tweener SetLoops(int loops) { this.loops = loops == 0 ? 1 : loops; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		public void ForceInit() { if (!started && !killed) Startup(); }

		// Path length of the started path (-1 before the tween started, as DOTween).
		public float PathLength() { return started ? path.length : -1f; }

		// Jumps to time `to` (seconds, loops included) and pauses unless andPlay.
		public void Goto(float to, bool andPlay = false)
		{
			if (killed) return;
			playing = andPlay;
			GotoFull(to);
		}

		public void Kill(bool complete = false)
		{
			if (killed) return;
			if (complete && !this.complete) { autoKill = false; GotoFull(float.MaxValue); }
			killed = true;
			playing = false;
			tweens.Remove(this);
		}
	}
}
