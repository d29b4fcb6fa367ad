using UnityEngine;
using UnityEngine.UI;

// The startup scene: Init on the Main Camera, the managers kept across scenes, and the terms screen.
public static class InitScene
{
	public static void Build ()
	{
		GameObject cam = Scenes.MainCamera();
		Init init = Scenes.Add<Init>(cam);

		Scenes.Add<GlobalParams>(Scenes.Obj("GlobalParams"));
		Scenes.Add<FadeSceneChanger>(Scenes.Obj("FadeSceneChanger"));
		Scenes.Add<AudioManager>(Scenes.Obj("AudioManager"));
		// The competition SDK's manager lives across scenes: opened from Home, its game's score sent from Result.
		Object.DontDestroyOnLoad(Scenes.Add<RankersManager>(Scenes.Obj("RankersManager")));
		GameObject banner = Scenes.Obj("AndCBannerManager");
		Scenes.Add<AndCBannerManager>(banner).myAndcAdBanner = Scenes.Add<AndcAdBanner>(banner);
		GameObject interstitial = Scenes.Obj("AndCInterstitialManager");
		Scenes.Add<AndCInterstitialManager>(interstitial).myAndcInterstitial = Scenes.Add<AndcAdInterstitial>(interstitial);
		// The i-mobile interstitials that Result asks for a named player.
		Object.DontDestroyOnLoad(Scenes.Add<IMobileManager>(Scenes.Obj("IMobileManager")));

		APIConnectManager api = Scenes.Add<APIConnectManager>(Scenes.Obj("APIConnectManager"));
		api.serverURL = Scenes.serverURL;
		GameObject retry = Dialog("ConnectRetryDialog", api.transform);
		api.connectRetryDialog = Scenes.Add<ConnectRetryDialog>(retry);
		Scenes.Btn("RetryBtn", retry.transform.GetChild(0), api.connectRetryDialog.ConnectRetry);
		Scenes.Btn("GiveUpBtn", retry.transform.GetChild(0), api.connectRetryDialog.ConnectGiveUp);
		GameObject versionUp = Dialog("VersionUpInductionDialog", api.transform);
		api.versionUpInductionDialog = Scenes.Add<VersionUpInductionDialog>(versionUp);
		Scenes.Btn("VersionUpBtn", versionUp.transform.GetChild(0), api.versionUpInductionDialog.OpenVersionUpPage);

		GameObject web = Scenes.Obj("WebViewManager");
		WebViewManager wvm = Scenes.Add<WebViewManager>(web);
		wvm.webViewObject = Scenes.Add<WebViewObject>(Scenes.Obj("WebViewObject", web.transform));
		// the frame is scaled itself, as WebViewManager works out the margins from its own scale
		wvm.webViewCanvasObj = Scenes.NewCanvas("WebViewCanvas", web.transform, 0, 1);
		wvm.dialogMainBGImage = Scenes.Picture("DialogMainBG", wvm.webViewCanvasObj.transform);
		wvm.dialogMainBGImage.sprite.border = new Vector4(40, 40, 40, 40);
		wvm.dialogMainBGRectTransform = wvm.dialogMainBGImage.GetComponent<RectTransform>();
		wvm.dialogMainBGRectTransform.sizeDelta = new Vector2(600, 900);
		wvm.dialogMainBGRectTransform.localScale = new Vector3(0.01f, 0.01f, 1);
		Scenes.Btn("WebViewCloseBtn", wvm.webViewCanvasObj.transform, wvm.Close).transform.localScale = new Vector3(0.01f, 0.01f, 1);

		Scenes.Add<KiyakuBG>(Scenes.Sprite("KiyakuBG"));
		Scenes.Add<KiyakuBG2>(Scenes.Sprite("KiyakuBG2"));
		Scenes.Add<KiyakuBtn>(Scenes.Sprite("KiyakuBtn", null, true)).initScript = init;
		Scenes.Add<KiyakuBtn1>(Scenes.Sprite("KiyakuBtn1", null, true));
		GameObject panel = Scenes.Picture("KiyakuPanel").gameObject;
		Scenes.Add<KiyakuPanel>(panel);
		Scenes.Add<KiyakuText>(Scenes.Label("KiyakuText", panel.transform).gameObject);
		Scenes.Add<KiyakuScrollBar>(Scenes.UI("KiyakuScrollBar", panel.transform));
		GameObject gacha = Scenes.UI("GachaPanel2");
		gacha.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -9999);
		Scenes.Add<GachaPanel2>(gacha);
	}

	// A dialog kept across scenes with its manager: closed at first, with a canvas of its own for its buttons.
	static GameObject Dialog (string name, Transform parent)
	{
		GameObject go = Scenes.Sprite(name, parent);
		Scenes.NewCanvas(name + "Canvas", go.transform, 0, 0.01f);
		go.SetActive(false);
		return go;
	}
}
