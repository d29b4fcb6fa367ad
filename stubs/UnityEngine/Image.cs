// Stand-in for the Unity engine's Image (UnityEngine.UI): a UI sprite with a fill amount.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}
