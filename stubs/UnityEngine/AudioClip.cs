// Stand-in for the Unity engine's AudioClip (UnityEngine): a named sound; no samples.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
