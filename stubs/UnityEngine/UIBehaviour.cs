// Stand-in for the Unity engine's UIBehaviour (UnityEngine.EventSystems there; UnityEngine.UI here).
namespace UnityEngine.UI
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
