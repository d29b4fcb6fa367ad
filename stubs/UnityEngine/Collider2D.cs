// Stand-in for the Unity engine's Collider2D (UnityEngine): base of the 2D colliders.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}
}
