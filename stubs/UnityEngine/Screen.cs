// Stand-in for the Unity engine's Screen (UnityEngine): the size the host sets with EngineHost.SetScreen.
namespace UnityEngine
{
	public sealed class Screen
	{
		public static int sleepTimeout;

		public static int width { get; internal set; } = 640;

		public static int height { get; internal set; } = 1136;
	}
}
