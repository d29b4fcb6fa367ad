/*
 * Acts as the confirm button of the character change set. A release sends SET_CHARA with
 * OideGlobal.charaIdTmp. OnComplete commits the choice and sets isComplete. Update then restores
 * the home layout flags once OideGlobal.canPressWait falls below zero. The button also swaps
 * between two sprites as press feedback, and moves off-screen whenever isShowCCSet is false.
 */
using UnityEngine;

public class CCBtnSet : MonoBehaviour {
	private float ww;
	private float hh;

	public Sprite[] sp = new Sprite[2];
	private SpriteRenderer sr;

	private int spNo;
	private float wait = 0.5f;
	private bool isComplete;
	
	GameObject charaName;
	private CharaName cn;
	
	GameObject homeBtnCC;
	private HomeBtnCC hbcc;

	// Use this for initialization
	void Start () {
		// Screen width relative to a 640-wide layout; for example, scW 1280 gives ww 2.
		ww = OideGlobal.scW / 640.0f;
		hh = OideGlobal.scH / 1136.0f;
		// Both offsets are scaled by ww, so with ww 2 the button sits at screen x 700 and 1520
		// below yPos.
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (350.0f*ww, OideGlobal.yPos - 760.0f*ww, 1.0f));
		
		Vector2 gazouSizeBlackRatio = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		gameObject.transform.localScale = new Vector3 (gazouSizeBlackRatio.x * 200 / 640, gazouSizeBlackRatio.x * 200 / 640, 1.0f);
		
		sr = gameObject.GetComponent<SpriteRenderer>();
		spNo = 0;
		sr.sprite = sp[spNo];

		charaName = GameObject.Find ("CharaName");
		cn = charaName.GetComponent<CharaName>();

		homeBtnCC = GameObject.Find ("homeBtnCC1");
		hbcc = homeBtnCC.GetComponent<HomeBtnCC>();
	}
	
	// Update is called once per frame
	void Update () {

		// The countdown set by a press returns the pressed sprite to normal once it runs out.
		wait -= Time.deltaTime;
		if (wait < 0 && spNo == 1) {
			spNo = 0;
			sr.sprite = sp [spNo];
		}

		// Runs once after a successful response, clearing isComplete and switching back to mode 0
		// with the change set hidden and the home buttons and character shown.
		if (isComplete && OideGlobal.canPressWait < 0) {
			
			spNo = 0;
			sr.sprite = sp [spNo];
			
			OideGlobal.isChangeMode = true;
			OideGlobal.mode = 0;
			isComplete = false;
			OideGlobal.isShowCCBtn = true;
			OideGlobal.isShowPlayBtn = true;
			OideGlobal.isShowVoiceBtn = true;
			OideGlobal.isShowAlbumBtn = true;
			OideGlobal.isShowBackBtn = false;
			OideGlobal.isShowCharacter = true;
			OideGlobal.isShowCCSet = false;
		}

		// Hide parks the object at y -100, so the -10 test tells shown from hidden and the move
		// runs only on a change.
		if (OideGlobal.isShowCCSet) {
			if (transform.position.y < -10) {
				Show ();
			}
		} else {
			if (transform.position.y > -10) {
				Hide();
			}
		}
	}

	void OnMouseDown () {
		
		wait = 0.4f;
		
		spNo = 1;
		sr.sprite = sp[spNo];
	}

	void OnMouseExit () {
		spNo = 0;
		sr.sprite = sp[spNo];
	}

	void OnMouseUpAsButton () {
		
		// Input is ignored while presses are locked or a dialog is open.
		if(OideGlobal.canPress && !OideGlobal.isShowDialog) {

			GoogleAnalyticsManager.SendLogScreenName("Home");
			
			wait = 0.5f;

			spNo = 1;
			sr.sprite = sp[spNo];

			AudioManager.Instance.PlaySE (EnumData.SE.kettei, false);
			
			OideGlobal.canPress 		= false;
			OideGlobal.canPressWait 	= 0.5f;

			SendParam param 		= new SendParam ();
			param.chara_id 			= OideGlobal.charaIdTmp.ToString();
			// Names OnComplete on this object as the method that receives the response.
			SingletonBase<APIConnectManager>.Instance.Send(APINameData.SET_CHARA, param, this.gameObject, "OnComplete");

		}
	}

	void Hide(){
		gameObject.transform.position = new Vector3 (0, -100.0f, 0f);

	}

	void Show(){
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (350.0f*ww, OideGlobal.yPos - 760.0f*ww, 1.0f));
		
	}
	
	void OnComplete(string json)
	{
		// An empty or null response leaves the selection uncommitted and isComplete false.
		if( !string.IsNullOrEmpty( json ) ) {
			GetCharaParam result = JsonUtility.FromJson<GetCharaParam>(json);
			isComplete = true;

			// The temporary choice becomes the current character both here and in GlobalParams.
			OideGlobal.chara_id = OideGlobal.charaIdTmp;

			GlobalParams.Instance.mainCharacterID 	= OideGlobal.charaIdTmp;

			AudioManager.Instance.StopVoice();
			AudioManager.Instance.PlayVoice(EnumData.Voice.hello);
			
			cn.ChangeSprite();			
			hbcc.ChangeDefSprite();
		}
	}

}
