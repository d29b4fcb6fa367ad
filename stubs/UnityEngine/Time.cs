// Stand-in for the Unity engine's Time (UnityEngine): a fixed frame step (EngineHost.frameStep) times timeScale.
namespace UnityEngine
{
	public class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return EngineHost.frameStep * timeScale; } }

		public static float time { get { return (float)EngineHost.time; } }
	}
}
