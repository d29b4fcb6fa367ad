// Stand-in for the Unity engine's Application (UnityEngine): data paths, and OpenURL/Quit recorded for the host.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class Application
	{
		public static string persistentDataPath
		{
			get {
				Directory.CreateDirectory (EngineHost.dataPath);
				return EngineHost.dataPath;
			}
		}

		public static string streamingAssetsPath { get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void OpenURL (string url)
		{
			EngineHost.openedURLs.Add (url);
			Debug.Log ("[url] " + url);
		}

		public static void Quit ()
		{
			EngineHost.quitRequested = true;
			Debug.Log ("[quit]");
		}

		public static void LoadLevel (string name) { SceneManager.LoadScene (name); }
	}
}
