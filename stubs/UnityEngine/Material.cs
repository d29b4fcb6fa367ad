// Stand-in for the Unity engine's Material (UnityEngine).
namespace UnityEngine
{
	public class Material : Object
	{
	}
}
