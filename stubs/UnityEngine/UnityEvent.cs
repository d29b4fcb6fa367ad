// Stand-in for the Unity engine's UnityEvent (UnityEngine.Events): a list of listeners called in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void RemoveListener (UnityAction call)
		{
			listeners.Remove (call);
		}

		public void RemoveAllListeners ()
		{
			listeners.Clear ();
		}

		// A copy for an instantiated object: a listener on an object of the copied hierarchy calls the copy.
		internal UnityEvent Copy (Dictionary<object, object> map)
		{
			UnityEvent e = (UnityEvent)System.Activator.CreateInstance (GetType ());
			foreach (UnityAction call in listeners) {
				object target;
				e.listeners.Add (call.Target != null && map.TryGetValue (call.Target, out target) ? (UnityAction)System.Delegate.CreateDelegate (typeof (UnityAction), target, call.Method) : call);
			}
			return e;
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ()) call ();
		}
	}
}
