// Stand-in for the Unity engine's Selectable (UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}
}
