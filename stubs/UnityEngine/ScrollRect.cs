// Stand-in for the Unity engine's ScrollRect (UnityEngine.UI): horizontal position of content within its own rect.
namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;

		// 0 when content's left edge is at the view's left edge, 1 when its right edges meet (world x, as the engine in view space).
		public float horizontalNormalizedPosition
		{
			get {
				float viewMin, viewWidth, contentMin, contentWidth;
				Bounds ((RectTransform)transform, out viewMin, out viewWidth);
				Bounds (content, out contentMin, out contentWidth);
				if (contentWidth <= viewWidth) return viewMin > contentMin ? 1f : 0f;
				return (viewMin - contentMin) / (contentWidth - viewWidth);
			}
			set {
				float viewMin, viewWidth, contentMin, contentWidth;
				Bounds ((RectTransform)transform, out viewMin, out viewWidth);
				Bounds (content, out contentMin, out contentWidth);
				Vector3 p = content.position;
				p.x += viewMin - value * (contentWidth - viewWidth) - contentMin;
				content.position = p;
			}
		}

		static void Bounds (RectTransform t, out float min, out float width)
		{
			float scale = t.lossyScale.x;
			min = t.position.x + t.rect.x * scale;
			width = t.rect.width * scale;
		}
	}
}
