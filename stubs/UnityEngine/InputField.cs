// Stand-in for the Unity engine's InputField (UnityEngine.UI): the text the player typed (the host's `type` command sets it).
namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public string text = "";
	}
}
