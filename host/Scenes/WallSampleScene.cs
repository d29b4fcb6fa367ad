using UnityEngine;

// The WallScene scene, the ad sample: WallScene on its own object, and the sample's ad spot and home scene
// (the sample's own data, which we don't have) as plain values in SampleManager.
public static class WallSampleScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		SampleManager manager = SampleManager.GetInstance();
		if (manager.SPAds.Find(ad => ad.SceneName == "WallScene") == null) {
			AdInfo ad = new AdInfo();
			ad.SceneName = "WallScene";
			ad.DisplayName = "FullScreen";
			ad.TestPID = "test-pid";
			ad.TestMID = "test-mid";
			ad.TestSID = "test-sid";
			manager.SPAds.Add(ad);
		}
		manager.HomeSceneName = "Blank";
		Scenes.Add<WallScene>(Scenes.Obj("WallScene"));
	}
}
