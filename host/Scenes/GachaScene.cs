using UnityEngine;

// The Gacha scene.
public static class GachaScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
