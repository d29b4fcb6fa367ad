/*
 * Shows a full-screen ad for the scene whose SceneName is "WallScene". Registration and start
 * happen only on the first visit, when AdViewId has no value. Setting AdViewId to 0 marks the ad
 * as set up, so later visits skip that step. OnGUI draws a button that shows the ad and a back
 * button that loads the home scene.
 */
using UnityEngine;

public class WallScene : MonoBehaviour {

	private	SampleManager	manager	= SampleManager.GetInstance();
	private AdInfo			adInfo;
	
	// Use this for initialization
	private void Start () {
		// シーンに該当する広告情報を取得
		adInfo = manager.SPAds.Find( ad => ad.SceneName == "WallScene" );
		//初期化されていない場合は広告ロード
		if(!adInfo.AdViewId.HasValue) {
			// フルスクリーン広告登録
			IMobileSdkAdsUnityPlugin.registerFullScreen(adInfo.TestPID, adInfo.TestMID, adInfo.TestSID);
			// フルスクリーン広告取得開始
			IMobileSdkAdsUnityPlugin.start(adInfo.TestSID);
			// 初期化済みフラグをON
			adInfo.AdViewId = 0;
		}
	}
	
	void OnGUI () {
		if (manager.AdAdShowButton(adInfo.DisplayName+"広告を表示します")) {
			// フルスクリーン広告表示
			IMobileSdkAdsUnityPlugin.show(adInfo.TestSID);
		}
		
		// 戻るボタン
		if (manager.AddBackButton()) {
			Application.LoadLevel(manager.HomeSceneName);
		}
		
	}
}
