// Stand-in for the Unity engine's Behaviour (UnityEngine): a component that can be switched off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
