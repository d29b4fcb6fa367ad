// Stand-in for the Unity engine's Canvas (UnityEngine): the root of a UI.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
	}
}
