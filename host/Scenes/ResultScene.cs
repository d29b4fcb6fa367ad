using UnityEngine;

// The Result scene.
public static class ResultScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
