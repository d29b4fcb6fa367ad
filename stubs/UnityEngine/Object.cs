// Stand-in for the Unity engine's Object (UnityEngine): destroyed objects read as null, Destroy, Instantiate as a deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null and reads as false, as in Unity; Instantiate
	/// rebuilds a GameObject hierarchy and copies component fields by reflection.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public override bool Equals (object o) { return (o == null || o is Object) && this == (Object)o; }

		public override int GetHashCode () { return base.GetHashCode (); }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if ((object)obj != null) EngineHost.destroyQueue.Add ((obj, EngineHost.time + t));
		}

		public static void DestroyObject (Object obj) { Destroy (obj, 0f); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go != null) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in EngineHost.objects) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType (go)) return go;
				foreach (Component c in go.components) if (type.IsInstanceOfType (c)) return c;
			}
			return null;
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Clone (original, false, new Vector3 (), new Quaternion ());
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Clone (original, true, position, rotation);
		}

		// Copies the whole hierarchy, then every component's fields; references into the copied hierarchy point at the copies.
		static Object Clone (Object original, bool place, Vector3 position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject go = (object)comp != null ? comp.gameObject : original as GameObject;
			// Any other Object is copied shallowly here, so its arrays and lists stay shared with
			// the original, while Unity gives an instantiated asset its own copies.
			if ((object)go == null) return (Object)original.MemberwiseClone ();
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree (go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (KeyValuePair<object, object> p in map)
				if (p.Key is Component) CopyFields (p.Key, p.Value, map);
			if (place) {
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			EngineHost.AwakeTree (copy);
			return (object)comp != null ? (Object)map[comp] : copy;
		}

		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<object, object> map)
		{
			Transform s = src.transform;
			GameObject go = new GameObject (src.name, s is RectTransform ? new Type[] { typeof (RectTransform) } : Type.EmptyTypes);
			go.tag = src.tag;
			go.m_active = src.m_active;
			Transform t = go.transform;
			map[src] = go;
			map[s] = t;
			if (parent == null) {
				t.lp = s.position;
				t.le = s.eulerAngles;
				t.ls = s.lossyScale;
			} else {
				t.lp = s.lp;
				t.le = s.le;
				t.ls = s.ls;
				t.m_parent = parent;
				parent.children.Add (t);
			}
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.AddRaw (c.GetType ());
			foreach (Transform child in s.children) CopyTree (child.gameObject, t, map);
			return go;
		}

		// Public and private instance fields of the component's own classes; the engine's bookkeeping below them is not copied.
		static void CopyFields (object src, object dst, Dictionary<object, object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			// Unity copies only serialized fields, public or marked SerializeField, so other
			// private fields start at their defaults there but keep the original's values here.
			for (Type t = src.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component) && t != typeof (Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					f.SetValue (dst, Remap (f.GetValue (src), map));
		}

		static object Remap (object v, Dictionary<object, object> map)
		{
			object m;
			if (v is Object) return map.TryGetValue (v, out m) ? m : v;
			if (v is Events.UnityEvent) return ((Events.UnityEvent)v).Copy (map);
			Array a = v as Array;
			if (a != null) {
				a = (Array)a.Clone ();
				if (a.Rank == 1)
					for (int i = 0; i < a.Length; i++) a.SetValue (Remap (a.GetValue (i), map), i);
				return a;
			}
			if (v is IList && v.GetType ().IsGenericType) {
				IList list = (IList)Activator.CreateInstance (v.GetType ());
				foreach (object o in (IList)v) list.Add (Remap (o, map));
				return list;
			}
			return v;
		}
	}
}
