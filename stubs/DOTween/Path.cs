// Stand-in for DOTween's path (written from the game's calls): a Catmull-Rom curve through the
// waypoints, walked by arc length through a table of sampled points.
using UnityEngine;

namespace DG.Tweening
{
	internal class Path
	{
		Vector3[] wps;
		float[] lengths;  // arc length at each sample
		float[] ts;       // curve parameter at each sample: segment index + fraction
		public float length;

		public Path(Vector3[] waypoints, int resolution)
		{
			wps = waypoints;
			if (resolution < 1) resolution = 1;
			int n = wps.Length < 2 ? 1 : (wps.Length - 1) * resolution + 1;
			lengths = new float[n];
			ts = new float[n];
			Vector3 prev = wps[0];
			for (int i = 1; i < n; i++)
			{
				ts[i] = (float)i / resolution;
				Vector3 p = Point(ts[i]);
				lengths[i] = lengths[i - 1] + Vector3.Distance(prev, p);
				prev = p;
			}
			length = lengths[n - 1];
		}

		// Point at curve parameter t (0..waypoints-1); the end points are repeated as control points.
		Vector3 Point(float t)
		{
			int last = wps.Length - 1;
			int i = Mathf.Min((int)t, last - 1);
			if (i < 0) return wps[0];
			float u = t - i, u2 = u * u, u3 = u2 * u;
			Vector3 p0 = wps[Mathf.Max(i - 1, 0)], p1 = wps[i], p2 = wps[i + 1], p3 = wps[Mathf.Min(i + 2, last)];
			return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
		}

		// Point at the given distance along the path.
		public Vector3 PointAt(float dist)
		{
			int n = lengths.Length;
			if (n == 1 || dist <= 0f) return wps[0];
			if (dist >= length) return wps[wps.Length - 1];
			int lo = 0, hi = n - 1;
			while (hi - lo > 1)
			{
				int mid = (lo + hi) / 2;
				if (lengths[mid] <= dist) lo = mid; else hi = mid;
			}
			float seg = lengths[hi] - lengths[lo];
			float f = seg > 0f ? (dist - lengths[lo]) / seg : 0f;
			return Point(ts[lo] + (ts[hi] - ts[lo]) * f);
		}
	}
}
