// Stand-in for the Unity engine's AsyncOperation (UnityEngine): finished at once; a coroutine yielding it resumes next frame.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
	}
}
