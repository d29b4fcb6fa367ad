// Stand-in for the Unity engine's BoxCollider2D (UnityEngine): a rectangle (offset, size) in the object's space, hit by touches.
using System;

namespace UnityEngine
{
	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);

		internal Vector3 WorldCenter () { return transform.TransformPoint (new Vector3 (offset.x, offset.y, 0f)); }

		internal bool Contains (Vector3 world)
		{
			Vector3 p = transform.InverseTransformPoint (world);
			return Math.Abs (p.x - offset.x) <= size.x / 2f && Math.Abs (p.y - offset.y) <= size.y / 2f;
		}
	}
}
