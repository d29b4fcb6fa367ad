// Stand-in for the Unity engine's Mesh (UnityEngine).
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
	}
}
