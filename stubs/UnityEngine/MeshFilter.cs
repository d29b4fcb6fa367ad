// Stand-in for the Unity engine's MeshFilter (UnityEngine): the mesh it holds.
namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
