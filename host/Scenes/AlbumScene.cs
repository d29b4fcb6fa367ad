using UnityEngine;

// The Album scene.
public static class AlbumScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
