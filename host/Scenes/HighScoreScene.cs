using UnityEngine;

// The HighScore scene.
public static class HighScoreScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
