using UnityEngine;

public class ResultOptionButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		// Taps are dropped while a fade is running.
		if(FadeSceneChanger.Instance.isFade) return;

		//決定音
		AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);

		FadeSceneChanger.Instance.LoadScene("Option",true);
	}


}
