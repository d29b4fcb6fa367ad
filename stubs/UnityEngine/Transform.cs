// Stand-in for the Unity engine's Transform (UnityEngine): hierarchy, position, scale and z rotation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Rotation is kept as euler angles, and world angles are the parents' angles added component
	/// by component; points turn by the z angle alone, so x and y angles move nothing, unlike
	/// Unity, which applies the full rotation.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> children = new List<Transform> ();
		internal Vector3 lp;
		internal Vector3 le;
		internal Vector3 ls = new Vector3 (1f, 1f, 1f);

		public Vector3 localPosition { get { return lp; } set { lp = value; } }

		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 localEulerAngles { get { return Norm (le); } set { le = value; } }

		public Quaternion localRotation { get { return Quaternion.Euler (Norm (le)); } set { le = value.eulerAngles; } }

		public Vector3 eulerAngles
		{
			get { return Norm (WorldEuler ()); }
			set { le = m_parent == null ? value : value - m_parent.WorldEuler (); }
		}

		public Quaternion rotation { get { return Quaternion.Euler (eulerAngles); } set { eulerAngles = value.eulerAngles; } }

		public Vector3 position
		{
			get { return m_parent == null ? lp : m_parent.TransformPoint (lp); }
			set { lp = m_parent == null ? value : m_parent.InverseTransformPoint (value); }
		}

		public Vector3 lossyScale
		{
			get {
				Vector3 s = m_parent == null ? new Vector3 (1f, 1f, 1f) : m_parent.lossyScale;
				return new Vector3 (s.x * ls.x, s.y * ls.y, s.z * ls.z);
			}
		}

		public Transform parent { get { return m_parent; } set { SetParent (value, true); } }

		/// <summary>
		/// Internal here, while Unity's root is public.
		/// </summary>
		internal Transform root { get { return m_parent == null ? this : m_parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void SetParent (Transform parent) { SetParent (parent, true); }

		public void SetParent (Transform parent, bool worldPositionStays)
		{
			Vector3 pos = position, euler = WorldEuler (), scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.children.Remove (this);
			m_parent = parent ? parent : null;
			if (m_parent != null) m_parent.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				eulerAngles = euler;
				Vector3 s = m_parent == null ? new Vector3 (1f, 1f, 1f) : m_parent.lossyScale;
				ls = new Vector3 (Div (scale.x, s.x), Div (scale.y, s.y), Div (scale.z, s.z));
			}
			EngineHost.ActiveChanged (gameObject, was);
		}

		// Children, inactive ones too; "A/B" walks down by name.
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild (string name) { return Find (name); }

		// Moves along the object's own axes (z rotation only), unscaled.
		public void Translate (float x, float y, float z)
		{
			double r = WorldEuler ().z * Math.PI / 180.0;
			Vector3 p = position;
			position = new Vector3 (p.x + (float)(x * Math.Cos (r) - y * Math.Sin (r)), p.y + (float)(x * Math.Sin (r) + y * Math.Cos (r)), p.z + z);
		}

		internal Vector3 TransformPoint (Vector3 v)
		{
			double r = le.z * Math.PI / 180.0;
			float x = v.x * ls.x, y = v.y * ls.y;
			Vector3 w = new Vector3 ((float)(x * Math.Cos (r) - y * Math.Sin (r)) + lp.x, (float)(x * Math.Sin (r) + y * Math.Cos (r)) + lp.y, v.z * ls.z + lp.z);
			return m_parent == null ? w : m_parent.TransformPoint (w);
		}

		internal Vector3 InverseTransformPoint (Vector3 w)
		{
			if (m_parent != null) w = m_parent.InverseTransformPoint (w);
			double r = -le.z * Math.PI / 180.0;
			float x = w.x - lp.x, y = w.y - lp.y;
			return new Vector3 (Div ((float)(x * Math.Cos (r) - y * Math.Sin (r)), ls.x), Div ((float)(x * Math.Sin (r) + y * Math.Cos (r)), ls.y), Div (w.z - lp.z, ls.z));
		}

		Vector3 WorldEuler () { return m_parent == null ? le : m_parent.WorldEuler () + le; }

		static Vector3 Norm (Vector3 v) { return new Vector3 (Wrap (v.x), Wrap (v.y), Wrap (v.z)); }

		static float Wrap (float a) { a %= 360f; return a < 0f ? a + 360f : a; }

		static float Div (float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
