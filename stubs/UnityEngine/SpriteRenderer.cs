// Stand-in for the Unity engine's SpriteRenderer (UnityEngine): the sprite and tint it would draw.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
