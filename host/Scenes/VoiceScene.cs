using UnityEngine;

// The Voice scene.
public static class VoiceScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
