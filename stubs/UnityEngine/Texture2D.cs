// Stand-in for the Unity engine's Texture2D (UnityEngine): no pixels are kept.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		Texture2D () {}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {}

		public void SetPixel (int x, int y, Color color) {}

		public void Apply () {}
	}
}
