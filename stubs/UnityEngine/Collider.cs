// Stand-in for the Unity engine's Collider (UnityEngine): base of the 3D colliders.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
}
