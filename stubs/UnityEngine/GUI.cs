// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine): a Button returns true when the host clicked its label (EngineHost.GuiClick; a line break in a label reads as a space).
namespace UnityEngine
{
	public class GUI
	{
		public static Color color = Color.white;

		public static bool Button (Rect position, string text)
		{
			text = text.Replace ('\n', ' ');
			EngineHost.guiButtons.Add (text);
			if (!EngineHost.inGUI || text != EngineHost.guiClick) return false;
			EngineHost.guiClick = null;
			return true;
		}

		public static void Box (Rect position, string text) {}

		public static void DrawTexture (Rect position, Texture image) {}
	}
}
