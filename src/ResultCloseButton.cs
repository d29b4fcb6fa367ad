/*
 * Drives the result screen's close button. On Start it does one of three things: sends the score
 * to RankersManager while a ranking run is active, opens name entry when no name is set, or shows
 * an interstitial ad. A click opens the name dialog if the name is still missing. Otherwise it
 * disables the button, resets home-screen flags, starts the fade and calls the HOME API; the
 * OnComplete callback then resets puzzle params and loads the Home scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCloseButton : MonoBehaviour {
	public Button myButton;
	public GameObject nameInputDialogPrefab;

	GameObject nameInputDialog;
	

	// Use this for initialization
	void Start () {
		if(RankersManager.Instance != null && RankersManager.Instance.mRunGame) //ランキング判定中は保留
		{
			RankersManager.Instance.SendResultScore(GlobalParams.Instance.getTotalScore); //スコアセンド
			//スコアセンドの後、プロパティを弄るので本処理をこの下の処理より上にあげないこと！
		}
		else
		{
			// Both "none" and an empty string count as having no name.
			if(OideGlobal.user_name == "none" || OideGlobal.user_name == string.Empty)
			{
				//ネーム入力をさせる
				OpenNameEntry();
			}
			else
			{
				//Interstitial Ad.
				if(IMobileManager.Instance != null)
				{
					IMobileManager.Instance.ShowInterstitial();
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		if(FadeSceneChanger.Instance.isFade) return;

		//決定音
		AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);

		if(OideGlobal.user_name == "none" || OideGlobal.user_name == string.Empty)
		{
			//ネーム入力をさせる
			OpenNameEntry();
		}
		else
		{
			//ボタンを非アクティブにする
			myButton.interactable = false;
			//ホームのパラメータを変えておく
			ReturnHomeChangeParams();
			//フェードアウト開始
			FadeSceneChanger.Instance.FadeOutStart();
			//ホーム処理開始
			SendParam sendparam = new SendParam();
			// The callback is passed by name as "OnComplete" together with this GameObject, so
			// renaming OnComplete means changing this string as well.
			APIConnectManager.Instance.Send(APINameData.HOME, sendparam, this.gameObject, "OnComplete",false);
			
		}

		

	}
	
	void OnComplete(string json)
	{
		// A null or empty response skips the home update, but the params reset and the scene
		// change still happen.
		if(!string.IsNullOrEmpty(json)){
			APIConnectManager.Instance.onHomeAPIComplete(json);
		}
		//パズルのパラメータをリセット
		GlobalParams.Instance.PuzzleParamsReset();
		//画面遷移
		FadeSceneChanger.Instance.LoadScene("Home",true);
	}

	void OpenNameEntry()
	{
		//ネームエントリー画面に遷移する。
		nameInputDialog = Instantiate(nameInputDialogPrefab);
		//キャンバス親ボード設定
		nameInputDialog.transform.parent = gameObject.transform.parent.transform;
		//位置初期化
		nameInputDialog.transform.localScale = Vector3.one;
		nameInputDialog.transform.localPosition = Vector3.zero;
		
	}

	//ホーム側のパラメータの初期化
	void ReturnHomeChangeParams()
	{
		OideGlobal.mode = 0;
		OideGlobal.isChangeMode = true;
		OideGlobal.isShowCharacter = true;
		OideGlobal.isShowCCBtn = true;
		OideGlobal.isShowAlbumBtn = true;
		OideGlobal.isShowPlayBtn = true;
		OideGlobal.isShowVoiceBtn = true;
		OideGlobal.isShowBackBtn = false;
		OideGlobal.canPressWait = 0.3f;
		OideGlobal.canPress = false;
		OideGlobal.isShowDialog = false;
	}
}
