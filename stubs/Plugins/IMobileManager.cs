// Stand-in for the i-mobile interstitial manager singleton: counts and logs the interstitials asked for.
using UnityEngine;

public class IMobileManager : MonoBehaviour
{
	private static IMobileManager instance = null;
	public static IMobileManager Instance
	{
		get
		{
			return instance;
		}
	}

	public int interstitialCount;

	void Awake ()
	{
		if (instance == null) instance = this;
	}

	public void ShowInterstitial ()
	{
		interstitialCount++;
		Debug.Log("[ad] i-mobile ShowInterstitial");
	}
}
