/*
 * Retry button on the result screen. It stays parked off screen until mode 3, then sits at three
 * quarters of the screen width. A tap plays a sound, locks input and, after a short delay,
 * switches the game to mode 1 and sets a group of OideGlobal show flags.
 */
using UnityEngine;

public class ResultBtnRetry : MonoBehaviour {
	private SpriteRenderer sr;

	private int spNo;
	public Sprite[] sp = new Sprite[2];
	private bool isTap;

	private float ww;
	private float wait = 0.5f;

	// Use this for initialization
	void Start () {
		// Screen width relative to a 640-pixel layout; scW 1080 gives ww 1.6875.
		ww = OideGlobal.scW / 640.0f;
		this.gameObject.transform.position = new Vector3 (0, -100, 0);
		Vector2 mbx = Camera.main.ViewportToWorldPoint(new Vector2 (1, 1));
		// mbx.x is the world x of the viewport's right edge, so the scale follows the visible
		// width; 3.2 gives 1.0.
		this.gameObject.transform.localScale = new Vector3 (mbx.x*200/640, mbx.x*200/640, 1);

		sr = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if (OideGlobal.mode == 3) {
			// y below -10 means the parked position at -100.
			if (this.gameObject.transform.position.y < -10) {
				Show ();
			}
		} else {
			if (this.gameObject.transform.position.y > -10) {
				Hide ();
			}
		}
		if (wait > 0) {
			wait -= Time.deltaTime;
		}

		// Runs only once wait has dropped below zero, about half a second after a release set it
		// to 0.5.
		if (isTap && wait < 0) {			
			spNo = 0;
			sr.sprite = sp [spNo];
			OideGlobal.isChangeMode = true;
			OideGlobal.mode = 1;
			isTap = false;
			OideGlobal.isShowCCBtn = true;
			OideGlobal.isShowPlayBtn = true;
			OideGlobal.isShowVoiceBtn = false;
			OideGlobal.isShowAlbumBtn = false;
			OideGlobal.isShowBackBtn = true;
			OideGlobal.isShowCharacter = false;
			OideGlobal.isShowCCSet = false;
		}
		
	}

	void OnMouseDown(){
		wait = 0.4f;
		spNo = 1;
		sr.sprite = sp [spNo];
	}

	void OnMouseExit(){
		spNo = 0;
		sr.sprite = sp [spNo];
	}

	void OnMouseUpAsButton(){
		// Ignored while input is locked or a dialog is open; otherwise canPress is locked with a
		// 0.3 second wait.
		if (OideGlobal.canPress && !OideGlobal.isShowDialog) {			
			wait = 0.5f;
			spNo = 1;
			sr.sprite = sp [spNo];
			AudioManager.Instance.PlaySE (EnumData.SE.kettei, false);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.3f;
			isTap = true;
		}
	}

	public void Show(){
		// With scW 640, ww is 1 and the screen point is (480, yPos - 800).
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW*3/4.0f, OideGlobal.yPos-800*ww, 1));
		
	}
	
	public void Hide(){
		this.gameObject.transform.position = new Vector3 (0, -100, 0);

	}


}
