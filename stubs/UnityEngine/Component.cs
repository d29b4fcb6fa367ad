// Stand-in for the Unity engine's Component (UnityEngine): its GameObject, transform, lookups and messages.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Every member forwards to the GameObject held in m_gameObject, so a component's name,
	/// transform, lookups and messages are those of its object.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject.transform; } }

		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

		public T GetComponent<T> () { return m_gameObject.GetComponent<T> (); }

		public Component GetComponent (Type type) { return m_gameObject.GetComponent (type); }

		public T GetComponentInChildren<T> () { return m_gameObject.GetComponentInChildren<T> (); }

		public T GetComponentInParent<T> () { return m_gameObject.GetComponentInParent<T> (); }

		public T[] GetComponentsInChildren<T> (bool includeInactive) { return m_gameObject.GetComponentsInChildren<T> (includeInactive); }

		public void SendMessage (string methodName) { m_gameObject.SendMessage (methodName); }

		public void SendMessage (string methodName, object value) { m_gameObject.SendMessage (methodName, value); }

		public void SendMessage (string methodName, SendMessageOptions options) { m_gameObject.SendMessage (methodName, options); }

		public void SendMessage (string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage (methodName, value, options); }
	}
}
