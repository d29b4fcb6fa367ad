// Stand-in for the Unity engine's Graphic (UnityEngine.UI): a tinted UI element.
namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}
}
