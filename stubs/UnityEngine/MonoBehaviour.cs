// Stand-in for the Unity engine's MonoBehaviour (UnityEngine): coroutines and Invoke; the frame loop lives in EngineHost.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Only name-based StopCoroutine and one-shot Invoke are here; Unity also offers
	/// StopAllCoroutines, InvokeRepeating, CancelInvoke and stopping a coroutine by its enumerator.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine, null); }

		public Coroutine StartCoroutine (string methodName) { return StartByName (methodName, false, null); }

		public Coroutine StartCoroutine (string methodName, object value) { return StartByName (methodName, true, value); }

		Coroutine StartByName (string methodName, bool hasArg, object value)
		{
			MethodInfo m;
			object[] args;
			if (!EngineHost.Pick (GetType (), methodName, hasArg, value, out m, out args)) {
				Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = EngineHost.Call (this, m, args) as IEnumerator;
			return routine == null ? null : EngineHost.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) { EngineHost.StopCoroutines (this, methodName); }

		public void Invoke (string methodName, float time) { EngineHost.invokes.Add ((this, methodName, EngineHost.time + time)); }
	}
}
