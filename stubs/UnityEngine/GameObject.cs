// Stand-in for the Unity engine's GameObject (UnityEngine): name, tag, active state, components, messages, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Every new GameObject adds itself to EngineHost.objects, the list that Find, FindObjectOfType
	/// and Physics walk in order; activation changes, Awake and messages are handed to EngineHost.
	/// </summary>
	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, unlike Unity, where setting a tag that is not defined in
		/// the project throws.
		/// </summary>
		public string tag = "Untagged";
		internal bool m_active = true;
		internal bool keep;
		internal bool isAsset;
		internal List<Component> components = new List<Component> ();
		Transform m_transform;

		public GameObject () : this ("New Game Object") {}

		public GameObject (string name) : this (name, Type.EmptyTypes) {}

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			m_transform = Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			m_transform.m_gameObject = this;
			this.components.Add (m_transform);
			EngineHost.objects.Add (this);
			foreach (Type t in components)
				if (!typeof (Transform).IsAssignableFrom (t)) AddComponent (t);
		}

		public Transform transform { get { return m_transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy
		{
			get { return m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			EngineHost.ActiveChanged (this, was);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default (T);
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType (c)) return c;
			return null;
		}

		public T GetComponentInChildren<T> ()
		{
			T[] all = GetComponentsInChildren<T> (false);
			return all.Length > 0 ? all[0] : default (T);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = m_transform; t != null; t = t.parent) {
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T) list.Add ((T)(object)c);
			foreach (Transform child in go.m_transform.children) Collect (child.gameObject, includeInactive, list);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			Component c = AddRaw (type);
			if (c is MonoBehaviour) EngineHost.AwakeOne ((MonoBehaviour)c);
			return c;
		}

		internal Component AddRaw (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.m_gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName) { EngineHost.Send (this, methodName, false, null, SendMessageOptions.RequireReceiver, false); }

		public void SendMessage (string methodName, object value) { EngineHost.Send (this, methodName, true, value, SendMessageOptions.RequireReceiver, false); }

		public void SendMessage (string methodName, SendMessageOptions options) { EngineHost.Send (this, methodName, false, null, options, false); }

		public void SendMessage (string methodName, object value, SendMessageOptions options) { EngineHost.Send (this, methodName, true, value, options, false); }

		public void BroadcastMessage (string methodName) { EngineHost.Send (this, methodName, false, null, SendMessageOptions.RequireReceiver, true); }

		public void BroadcastMessage (string methodName, object value) { EngineHost.Send (this, methodName, true, value, SendMessageOptions.RequireReceiver, true); }

		public void BroadcastMessage (string methodName, SendMessageOptions options) { EngineHost.Send (this, methodName, false, null, options, true); }

		public void BroadcastMessage (string methodName, object value, SendMessageOptions options) { EngineHost.Send (this, methodName, true, value, options, true); }

		// Active objects only; "A/B" matches an object B whose parent is A, "/A/B" also needs A to be a root.
		public static GameObject Find (string name)
		{
			bool rooted = name.StartsWith ("/");
			string[] parts = name.TrimStart ('/').Split ('/');
			foreach (GameObject go in EngineHost.objects) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) {
					t = t.m_parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.m_parent == null)) return go;
			}
			return null;
		}
	}
}
