// Stand-in for the Unity engine's Renderer (UnityEngine): whether it draws, its order and materials.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public Material[] materials = new Material[0];
	}
}
