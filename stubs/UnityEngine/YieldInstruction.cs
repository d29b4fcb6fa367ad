// Stand-in for the Unity engine's YieldInstruction (UnityEngine): base of what a coroutine can wait for.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
