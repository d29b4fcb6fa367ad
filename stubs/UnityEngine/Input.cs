// Stand-in for the Unity engine's Input (UnityEngine): the mouse follows the host's touches (EngineHost.Touch).
namespace UnityEngine
{
	public sealed class Input
	{
		public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }

		public static bool GetMouseButtonDown (int button) { return button == 0 && EngineHost.touchPhase == 1; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && EngineHost.touchPhase == 2; }

		public static bool GetMouseButton (int button) { return button == 0 && EngineHost.touchPhase == 1; }
	}
}
