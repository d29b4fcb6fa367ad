// Stand-in for the i-mobile SDK sample's SampleManager: the ad spots (filled by whoever builds the scene), the home scene name and two OnGUI buttons.
using UnityEngine;
using System.Collections.Generic;

public class SampleManager
{
	private static SampleManager instance;

	public List<AdInfo> SPAds = new List<AdInfo>();
	public string HomeSceneName;

	public static SampleManager GetInstance ()
	{
		if (instance == null) instance = new SampleManager();
		return instance;
	}

	public bool AdAdShowButton (string label)
	{
		return GUI.Button(new Rect(10, 10, Screen.width - 20, 60), label);
	}

	public bool AddBackButton ()
	{
		return GUI.Button(new Rect(10, 80, Screen.width - 20, 60), "Back");
	}
}
