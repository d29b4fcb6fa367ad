// Stand-in for the AndC ad SDK's banner component: records whether the banner is shown or stopped and logs.
using UnityEngine;

public class AndcAdBanner : MonoBehaviour
{
	public bool shown;
	public bool stopped;

	public void Show ()
	{
		shown = true;
		Debug.Log("[ad] banner Show");
	}

	public void Hide ()
	{
		shown = false;
		Debug.Log("[ad] banner Hide");
	}

	void startAll ()
	{
		stopped = false;
		Debug.Log("[ad] banner startAll");
	}

	void stopAll ()
	{
		stopped = true;
		Debug.Log("[ad] banner stopAll");
	}
}
