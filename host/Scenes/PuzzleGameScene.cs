using UnityEngine;

// The PuzzleGame scene.
public static class PuzzleGameScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
