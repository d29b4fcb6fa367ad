// Stand-in for the Unity engine's Sprite (UnityEngine): a named image with its 9-slice border; no pixels.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Vector4 border;
	}
}
