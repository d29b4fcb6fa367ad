// Stand-in for the Unity engine's MaskableGraphic (UnityEngine.UI).
namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
