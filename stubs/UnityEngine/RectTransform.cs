// Stand-in for the Unity engine's RectTransform (UnityEngine): anchoredPosition is localPosition's x and y, rect comes from sizeDelta.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			get { return new Vector2 (lp.x, lp.y); }
			set { lp = new Vector3 (value.x, value.y, lp.z); }
		}

		public Rect rect { get { return new Rect (-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
	}
}
