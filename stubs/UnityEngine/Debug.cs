// Stand-in for the Unity engine's Debug (UnityEngine): log lines go to EngineHost.log.
namespace UnityEngine
{
	public class Debug
	{
		public static void Log (object message) { Write (message == null ? "Null" : message.ToString ()); }

		public static void LogWarning (object message) { Write ("[warning] " + message); }

		public static void LogError (object message) { Write ("[error] " + message); }

		static void Write (string line)
		{
			if (EngineHost.log != null) EngineHost.log (line);
		}
	}
}
