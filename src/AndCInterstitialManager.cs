/*
 * Persistent single owner of an AndcAdInterstitial that shows it on request, optionally after a
 * delay; Awake destroys any later copy.
 */
using UnityEngine;

public class AndCInterstitialManager : MonoBehaviour
{
	public AndcAdInterstitial myAndcInterstitial;

	private static AndCInterstitialManager instance = null;
	public static AndCInterstitialManager Instance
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

		if( myAndcInterstitial == null )
		{
			myAndcInterstitial = gameObject.GetComponent<AndcAdInterstitial>();
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ShowInterstitial(float delay = 0.25f)
	{
		if (delay > 0f) {
			// Invoke calls InterstitialShow by its name after delay seconds, so that method must
			// keep this exact name; a zero or negative delay shows the ad at once.
			Invoke ("InterstitialShow", delay);
		} else {
			InterstitialShow ();
		}
	}

	void InterstitialShow(){
		myAndcInterstitial.Show ();
	}
}
