// Stand-in for the Unity engine's TextureFormat (UnityEngine).
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}
}
