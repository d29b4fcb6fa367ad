// Stand-in for the Unity engine's ParticleSystem (UnityEngine): nothing is emitted.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
	}
}
