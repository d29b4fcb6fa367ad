// Stand-in for the Unity engine's ContentSizeFitter (UnityEngine.UI): each frame fits its RectTransform's width to its Text (half the font size a Latin character, the font size any other).
namespace UnityEngine.UI
{
	public class ContentSizeFitter : UIBehaviour
	{
		void Update ()
		{
			Text t = GetComponent<Text> ();
			float w = 0f;
			foreach (char c in t.text) w += c < 128 ? t.fontSize / 2f : t.fontSize;
			RectTransform rt = (RectTransform)transform;
			rt.sizeDelta = new Vector2 (w, rt.sizeDelta.y);
		}
	}
}
