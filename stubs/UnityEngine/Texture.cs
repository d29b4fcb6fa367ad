// Stand-in for the Unity engine's Texture (UnityEngine).
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
