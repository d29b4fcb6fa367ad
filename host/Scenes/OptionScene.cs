using UnityEngine;

// The Option scene: only its camera, as its scripts are not in src.
public static class OptionScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
