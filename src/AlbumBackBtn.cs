using UnityEngine;

public class AlbumBackBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Ignored while a fade is running. Otherwise it resets mode to 0, blocks input for 0.5 s and
	/// fades back to Home.
	/// </summary>
	public void OnClick() {
		if (!FadeSceneChanger.Instance.isFade) {

			OideGlobal.mode = 0;

			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;

			AudioManager.Instance.PlaySE(EnumData.SE.back, false);
			FadeSceneChanger.Instance.LoadScene("Home", true);
		}
		
	}
}
