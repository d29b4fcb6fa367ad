/*
 * Back button of the gacha screen. A tap is accepted only once, and only while input is free and
 * neither the gacha dialog nor the movie is up. It then locks input, shows the pressed sprite for
 * half a second and asks the HOME API; the callback forwards any reply, resets mode and loads the
 * Home scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GachaBackToHome : MonoBehaviour {

	private Image img;
	public Sprite[] sp = new Sprite[2];
	private float wait = -1f;
	private bool isTap = false;

	// Use this for initialization
	void Start () {
		GoogleAnalyticsManager.SendLogScreenName("Gacha");
	}

	public void OnClick(){
		if(OideGlobal.canPress && !isTap && !GachaDialogCon.isShowGachaDialog && !GachaDialogCon.isPlayMovie){
			isTap = true;
			OideGlobal.canPress = false;
			AudioManager.Instance.PlaySE(EnumData.SE.back);
			img = gameObject.GetComponent<Image>();
			img.sprite = sp[1];
			wait = 0.5f;

			SendParam param = new SendParam();
			SingletonBase<APIConnectManager>.Instance.Send(APINameData.HOME, param, this.gameObject, "OnComplete", false);
		}
	}

	void Update () {
		if(wait > 0f){
			wait -= Time.deltaTime;
			if(wait < 0f){
				img.sprite = sp[0];
			}
		}
	}

	void OnComplete(string json){
		if(!string.IsNullOrEmpty(json)){
			SingletonBase<APIConnectManager>.Instance.onHomeAPIComplete(json);
		}
		// This runs even for an empty reply, so the scene still changes, just without the home
		// data update.
		OideGlobal.mode = 0;
		OideGlobal.canPressWait = 0.5f;
		SceneManager.LoadScene("Home");
	}
}
