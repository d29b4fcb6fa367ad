// Stand-in for the Unity engine's BoxCollider (UnityEngine): a box (center, size) in the object's space, hit by touches and Physics.Raycast.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);

		internal Vector3 WorldCenter () { return transform.TransformPoint (center); }

		internal bool Contains (Vector3 world)
		{
			Vector3 p = transform.InverseTransformPoint (world);
			return Math.Abs (p.x - center.x) <= size.x / 2f && Math.Abs (p.y - center.y) <= size.y / 2f;
		}

		// Slab test in the object's space; distance is along the world ray in units of |direction|'s length.
		internal bool Raycast (Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint (origin);
			Vector3 e = transform.InverseTransformPoint (origin + direction);
			float[] from = { o.x, o.y, o.z }, d = { e.x - o.x, e.y - o.y, e.z - o.z }, c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z };
			float tmin = 0f, tmax = float.MaxValue;
			distance = 0f;
			for (int i = 0; i < 3; i++) {
				float lo = c[i] - s[i] / 2f, hi = c[i] + s[i] / 2f;
				if (Math.Abs (d[i]) < 1e-9f) {
					if (from[i] < lo || from[i] > hi) return false;
					continue;
				}
				float t1 = (lo - from[i]) / d[i], t2 = (hi - from[i]) / d[i];
				tmin = Math.Max (tmin, Math.Min (t1, t2));
				tmax = Math.Min (tmax, Math.Max (t1, t2));
			}
			distance = tmin * (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			return tmin <= tmax;
		}
	}
}
