using UnityEngine;

// The Home scene.
public static class HomeScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
