using UnityEngine;

// The Option scene.
public static class OptionScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
