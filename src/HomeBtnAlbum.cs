/*
 * Album button on the home screen, placed at (215, yPos - 777) in 640-wide units. Update parks it
 * at y = -100 or brings it back as OideGlobal.isShowAlbumBtn changes, refreshing the home
 * character sprite on each show. A completed tap, when input is free and no dialog is open, locks
 * input, plays a voice and a sound, starts a fade out and sends the ALBUM API. The callback stores
 * any returned album list and loads the Album scene.
 */
using UnityEngine;

public class HomeBtnAlbum : MonoBehaviour {

	SpriteRenderer sr;
	int spNo = 0;
	bool isTap = false;
	public Sprite[] sp = new Sprite[2];
	float ww;
	float hh;
	GameObject chara;
	HomeChar hc;
	float wait = 0.5f;
	
	void Start () {
		ww = OideGlobal.scW / 640f;
		// hh is computed here but not read elsewhere in this class.
		hh = OideGlobal.scH / 1136f;
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(215f * ww, OideGlobal.yPos - (777f * ww), 1f));
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
		gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1f);
		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.sprite = sp[spNo];
		chara = GameObject.Find("homeChar");
		hc = chara.GetComponent<HomeChar>();
	}
	
	void Update () {
		if(wait < 0f && spNo == 1){
			spNo = 0;
			sr.sprite = sp[spNo];
		}
		if(OideGlobal.isShowAlbumBtn){
			// y below -10 is treated as hidden because Hide parks the button at -100, so Show and
			// Hide each run once per flag change.
			if(gameObject.transform.position.y < -10f){
				Show();
			}
		}else{
			if(gameObject.transform.position.y > -10f){
				Hide();
			}
		}
		if(isTap && OideGlobal.canPressWait < 0f){
			spNo = 0;
			sr.sprite = sp[spNo];
			isTap = false;
		}
	}

	void OnMouseDown(){
		wait = 0.4f;
		spNo = 1;
		sr.sprite = sp[spNo];
	}

	void OnMouseExit(){
		spNo = 0;
		sr.sprite = sp[spNo];
	}

	void OnMouseUpAsButton(){
		if(OideGlobal.canPress && !OideGlobal.isShowDialog){
			AudioManager.Instance.PlayVoice(EnumData.Voice.coming_soon_1);
			spNo = 1;
			sr.sprite = sp[spNo];
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			SendParam param = new SendParam();
			FadeSceneChanger.Instance.FadeOutStart();
			SingletonBase<APIConnectManager>.Instance.Send(APINameData.ALBUM, param, this.gameObject, "OnComplete", false);
		}
	}

	void OnComplete(string json){
		if(!string.IsNullOrEmpty(json)){
			Albums A = JsonUtility.FromJson<Albums>(json);
			SingletonBase<APIConnectManager>.Instance.albumfiles = A.albums;
		}
		// The scene loads even for an empty reply, leaving albumfiles as they were.
		FadeSceneChanger.Instance.LoadScene("Album", true);
	}

	void Hide(){
		gameObject.transform.position = new Vector3(0f, -100f, 0f);
	}

	void Show(){
		// The home character is refreshed to OideGlobal.chara_id every time the button reappears.
		hc.ChangeSprite(OideGlobal.chara_id);
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(215f * ww, OideGlobal.yPos - (777f * ww), 1f));
	}
}
