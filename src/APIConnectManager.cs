using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Talks to the game's server. Send posts a SendParam as JSON to serverURL + path and hands the
/// reply text to the target's callback by SendMessage. Kept across scenes; it also holds the data
/// that the screens share from the replies.
/// </summary>
public class APIConnectManager : SingletonBase<APIConnectManager>
{
	// Set by the startup scene.
	public string serverURL;
	public ConnectRetryDialog connectRetryDialog;
	public VersionUpInductionDialog versionUpInductionDialog;

	public List<Album> albumfiles;
	public BattleResult battleResult;
	public List<InitChara> chara_voice_1;
	public List<InitChara> chara_voice_2;
	public List<InitChara> chara_voice_3;
	public List<InitChara> chara_voice_4;
	public List<InitChara> chara_voice_5;
	public Voices voices;
	public List<Rank> ranking;
	public Player player;

	// IAPController saves a purchase here; it is sent before the next request.
	private const string PURCHASE_FILE_NAME = "purchase";

	void Awake ()
	{
		if (this != Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
	}

	public void Send(string path, SendParam sendParam, GameObject target, string callback, bool isLocal = false)
	{
		APIData data = new APIData();
		data.url = path;
		data.target = target;
		data.callback = callback;
		data.isLocal = isLocal;
		data.sendParam = sendParam;
		StartCoroutine(Connect(data));
	}

	private IEnumerator Connect(APIData data)
	{
		GlobalParams.Instance.isAPIConnect = true;

		string purchase = SaveAndLoad.Load(PURCHASE_FILE_NAME);
		if (!string.IsNullOrEmpty(purchase))
		{
			WWW purchaseWWW = Post(APINameData.PURCHASE_ANDROID, JsonUtility.FromJson<SendParam>(purchase));
			yield return purchaseWWW;
			if (purchaseWWW.error == null && JsonUtility.FromJson<GetPurchasaParam>(purchaseWWW.text).error == 0)
			{
				SaveAndLoad.Save(PURCHASE_FILE_NAME, "");
			}
		}

		WWW www = Post(data.url, data.sendParam);
		yield return www;
		GlobalParams.Instance.isAPIConnect = false;

		if (www.error != null)
		{
			Debug.Log("API connect error: " + data.url + " " + www.error);
			StartCoroutine(WaitRetry(data));
			yield break;
		}

		GetHeader header = JsonUtility.FromJson<GetHeader>(www.text);
		if (GlobalParams.Instance.AppUpdateCheck(int.Parse(header.version_app)))
		{
			versionUpInductionDialog.OpenDialog();
			yield break;
		}

		if (data.target != null)
		{
			data.target.SendMessage(data.callback, www.text);
		}
	}

	private WWW Post(string path, SendParam sendParam)
	{
		// Each request names its user; a field the caller set is kept (Init sends the udid).
		if (sendParam.os == null) sendParam.os = GlobalData.os;
		if (sendParam.udid == null) sendParam.udid = GlobalData.udid;
		if (sendParam.user_id == null) sendParam.user_id = GlobalData.user_id.ToString();
		if (sendParam.app_key == null) sendParam.app_key = GlobalData.app_key;

		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		byte[] body = Encoding.UTF8.GetBytes(JsonUtility.ToJson(sendParam));
		return new WWW(serverURL + path, body, headers);
	}

	/// <summary>
	/// Opens the retry dialog and waits until the player closes it. Retry only closes it; give up
	/// also changes the scene to Home, which destroys the request's target, so the request is sent
	/// again only while its target is still there once any fade is over.
	/// </summary>
	private IEnumerator WaitRetry(APIData data)
	{
		connectRetryDialog.OpenDialog();
		while (connectRetryDialog.gameObject.activeSelf)
		{
			yield return null;
		}
		while (FadeSceneChanger.Instance.isFade)
		{
			yield return null;
		}
		if (data.target != null)
		{
			StartCoroutine(Connect(data));
		}
	}

	/// <summary>
	/// Keeps what the home reply says of the user, the characters, the items and the ranking.
	/// </summary>
	public void onHomeAPIComplete(string json)
	{
		GetHomeParam home = JsonUtility.FromJson<GetHomeParam>(json);
		GetGlobalParam global = JsonUtility.FromJson<GetGlobal>(json).global;

		OideGlobal.chara_id = home.chara.chara_id;
		OideGlobal.user_name = home.name;
		OideGlobal.stamina = global.stamina;
		OideGlobal.staminaserver = global.stamina;
		OideGlobal.stamina_max = global.stamina_max;
		OideGlobal.stamina_time = global.stamina_time;
		OideGlobal.server_time = global.server_time;
		OideGlobal.serverDateTime = System.DateTime.Parse(global.server_time);
		OideGlobal.connectTime = System.DateTime.Now;

		OideGlobal.isRelease1 = home.charas.chara1.isRelease;
		OideGlobal.isRelease2 = home.charas.chara2.isRelease;
		OideGlobal.isRelease3 = home.charas.chara3.isRelease;
		OideGlobal.isRelease4 = home.charas.chara4.isRelease;
		OideGlobal.isRelease5 = home.charas.chara5.isRelease;
		OideGlobal.level1 = home.charas.chara1.level;
		OideGlobal.level2 = home.charas.chara2.level;
		OideGlobal.level3 = home.charas.chara3.level;
		OideGlobal.level4 = home.charas.chara4.level;
		OideGlobal.level5 = home.charas.chara5.level;
		OideGlobal.voice1 = home.charas.chara1.voice;
		OideGlobal.voice2 = home.charas.chara2.voice;
		OideGlobal.voice3 = home.charas.chara3.voice;
		OideGlobal.voice4 = home.charas.chara4.voice;
		OideGlobal.voice5 = home.charas.chara5.voice;
		OideGlobal.album1 = home.charas.chara1.album;
		OideGlobal.album2 = home.charas.chara2.album;
		OideGlobal.album3 = home.charas.chara3.album;
		OideGlobal.album4 = home.charas.chara4.album;
		OideGlobal.album5 = home.charas.chara5.album;

		GlobalParams.Instance.protain = global.jewel;
		GlobalParams.Instance.scoreup = global.item2;
		GlobalParams.Instance.expup = global.item3;
		GlobalParams.Instance.timeup = global.item4;
		GlobalParams.Instance.staminaup = global.item5;
		GlobalParams.Instance.fever = global.item6;
		GlobalParams.Instance.mainCharacterID = global.chara_id;
		GlobalParams.Instance.mainCharacterLv = global.level;
		GlobalParams.Instance.user_cd = global.user_cd;
		GlobalParams.Instance.isFirst = home.isFirst;

		ranking = home.ranking;
		player = home.player;
	}
}
