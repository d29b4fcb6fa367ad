using UnityEngine;

// The Shop scene.
public static class ShopScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
