/*
 * Confirm button of the gacha dialog. With dialogNo 1, any tap opens the Shop scene. Otherwise,
 * when input is free and no request or movie is running, it sends the GACHA API with count 10 for
 * dialog 0 and 1 for others. The reply is parsed and every reward2 filename is handed to a new
 * PictureLoader. Once those sprites arrive, CallMovie spawns the movie prefab under the Canvas and
 * feeds it the parsed result and sprites. isConnecting blocks repeat taps from the send until the
 * movie starts or an empty reply comes back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GachaOK : MonoBehaviour {

	private Image img;
	private GameObject cv;
	public Sprite[] sp = new Sprite[2];
	public GameObject movie;
	private GameObject mv;
	private GachaRewardCreate grc;
	/// <summary>
	/// Raw reply kept so that CallMovie can parse it again after the asynchronous picture load.
	/// </summary>
	private string curJson = string.Empty;
	private bool isConnecting = false;
	public GameObject pictureLoaderPrefab;
	private PictureLoader pictureLoader;

	void Awake(){
		img = gameObject.GetComponent<Image>();
	}

	void Start(){
		cv = GameObject.Find("Canvas");
	}

	public void OnClick(){
		if(GachaDialogCon.dialogNo == 1){
			SceneManager.LoadScene("Shop");
			return;
		}
		if(OideGlobal.canPress && !isConnecting && GachaDialogCon.isShowGachaDialog && !GachaDialogCon.isPlayMovie){
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			if(GachaDialogCon.dialogNo == 1){
				GachaDialogCon.isShowGachaDialog = false;
			}else{
				SendParam param = new SendParam();
				if(GachaDialogCon.dialogNo == 0)param.count = "10";
				else param.count = "1";
				isConnecting = true;
				SingletonBase<APIConnectManager>.Instance.Send(APINameData.GACHA, param, this.gameObject, "PictureLoad", false);
			}
		}
	}

	void PictureLoad(string json){
		curJson = json;
		if(!string.IsNullOrEmpty(json)){
			GetGachaParam GGP = JsonUtility.FromJson<GetGachaParam>(curJson);
			GameObject obj = GameObject.Instantiate(pictureLoaderPrefab);
			pictureLoader = obj.GetComponent<PictureLoader>();
			string[] filenames = new string[GGP.reward.Count];
			for(int i=0; i<GGP.reward.Count; i++){
				filenames[i] = GGP.reward[i].reward2.filename;
			}
			// The handler is attached before Setup so that a load finishing inside Setup is still
			// delivered.
			pictureLoader.OnPictureLoaded += PictureLoadComplete;
			pictureLoader.Setup(filenames);
		}else{
			isConnecting = false;
		}
	}

	void PictureLoadComplete(Dictionary<string, Sprite> spriteDict){
		// Unsubscribing and dropping the reference stops this button from reacting to that loader
		// again.
		pictureLoader.OnPictureLoaded -= PictureLoadComplete;
		pictureLoader = null;
		
		CallMovie(spriteDict);
	}

	void CallMovie(Dictionary<string, Sprite> spriteDict){
		GetGachaParam GGP = JsonUtility.FromJson<GetGachaParam>(curJson);
		GachaDialogCon.isShowGachaDialog = false;
		GachaDialogCon.isPlayMovie = true;
		mv = GameObject.Instantiate(movie);
		// cv is looked up again in case Start has not set it yet.
		if(cv == null){
			cv = GameObject.Find("Canvas");
		}
		mv.transform.SetParent(cv.transform);
		RectTransform rt = mv.GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(0, 0);
		// After reparenting, the movie is centered and its scale reset to 1 so it matches the
		// Canvas.
		mv.transform.localScale = new Vector3(1f, 1f, 1f);
		grc = mv.GetComponent<GachaRewardCreate>();
		grc.SetGGP(GGP);
		grc.SetRewardSpriteDict(spriteDict);
		// The first draw is built here; the panel itself is revealed later through ShowRewards.
		grc.MakeReward();
		AudioManager.Instance.PlayBGM(EnumData.BGM.gacha_start, false);
		isConnecting = false;
	}	

	/// <summary>
	/// Keeps the button sprite matching the open dialog: sp[1] for dialog 1 (the Shop route), sp[0]
	/// otherwise.
	/// </summary>
	void Update () {
		if(GachaDialogCon.dialogNo == 1){
			if(img.sprite != sp[1]){
				img.sprite = sp[1];
			}
		}else{
			if(img.sprite != sp[0]){
				img.sprite = sp[0];
			}
		}
	}
}

[System.Serializable]
public class Reward{
	public string type = "none";
	public int chara_id = 0;
	public int voice_id = 0;
	public int album_id = 0;
	public int item_id = 0;
	public int exp = 0;
	public string filename = "none";
}

/// <summary>
/// One gacha draw's six slots as GachaRewardCreate reads them: voice, album picture, item, exp, and
/// two bonus items.
/// </summary>
[System.Serializable]
public class Rewards{
	public Reward reward1 = null;
	public Reward reward2 = null;
	public Reward reward3 = null;
	public Reward reward4 = null;
	public Reward reward5 = null;
	public Reward reward6 = null;
}

/// <summary>
/// Parsed GACHA reply; reward holds one Rewards per draw, e.g. 10 for a dialog 0 request.
/// </summary>
public class GetGachaParam{
	public int error;
	public List<Rewards> reward;
	public int level;
}
