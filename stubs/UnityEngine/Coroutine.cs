// Stand-in for the Unity engine's Coroutine (UnityEngine): a running IEnumerator and what it waits for.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitFor;
		internal int waitFrame;
		internal double waitUntil;
		internal bool done;
	}
}
