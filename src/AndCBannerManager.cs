/*
 * Keeps a single persistent owner of an AndcAdBanner and forwards show, hide and app pause events
 * to it. Awake destroys any later copy, and other code reaches the kept one through Instance.
 */
using UnityEngine;

public class AndCBannerManager : MonoBehaviour {

	public AndcAdBanner myAndcAdBanner;

	private static AndCBannerManager instance = null;
	public static AndCBannerManager Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake ()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}

		if( myAndcAdBanner == null )
		{
			myAndcAdBanner = gameObject.GetComponent<AndcAdBanner>();
		}

	}

	void Start () {
	}

	void OnApplicationPause(bool pause)
	{
		// SendMessage with DontRequireReceiver stops or restarts the banner by method name, and
		// raises no error if the component has no such method.
		if (pause) myAndcAdBanner.SendMessage("stopAll", SendMessageOptions.DontRequireReceiver);
		else myAndcAdBanner.SendMessage("startAll", SendMessageOptions.DontRequireReceiver);
	}

	public void ShowBanner()
	{
		myAndcAdBanner.Show ();
	}

	public void HideBanner()
	{
		myAndcAdBanner.Hide ();
	}



	// Update is called once per frame
	void Update () {
	
	}
}
