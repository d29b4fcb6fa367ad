// Stand-in for the AndC ad SDK's interstitial component: records that it was shown and logs.
using UnityEngine;

public class AndcAdInterstitial : MonoBehaviour
{
	public bool shown;

	public void Show ()
	{
		shown = true;
		Debug.Log("[ad] interstitial Show");
	}
}
