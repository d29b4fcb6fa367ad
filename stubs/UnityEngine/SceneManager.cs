// Stand-in for the Unity engine's SceneManager (UnityEngine.SceneManagement): the load happens at the end of the frame (EngineHost).
namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
		public static void LoadScene (string sceneName) { EngineHost.pendingScene = sceneName; }

		public static Scene GetActiveScene () { return new Scene (EngineHost.activeScene); }
	}
}
