using UnityEngine;

// The WallScene scene, the ad sample.
public static class WallSampleScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
	}
}
