// Stand-in for the Unity engine's Text (UnityEngine.UI): a UI label.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}
}
