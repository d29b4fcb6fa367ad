/*
 * Acts as the selectable icon for character id 1 in the change set. Start caches the objects it
 * updates, found by name. Update keeps the icon on-screen only while isShowCCSet is true. A tap
 * selects id 1 and updates the home character, the status background, the level text and the voice
 * text with index 0.
 */
using UnityEngine;

public class CCSDAsuka : MonoBehaviour {
	private float ww;
	private float hh;
	private BoxCollider2D bc2d;
	
	GameObject chara;
	private HomeChar hc;
	
	public Sprite[] sp = new Sprite[2];
	private SpriteRenderer sr;
	
	GameObject yHidari;
	private CCYajirusiHidari hidari;
	
	GameObject charaStatus;
	private CCStatusBG ccs;
	
	GameObject ccLevel;
	private CCLevel ccl;
	
	GameObject ccVoice;
	private CCVoice ccv;


	// Use this for initialization
	void Start () {
		ww = OideGlobal.scW / 640.0f;
		hh = OideGlobal.scH / 1136.0f;
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (0.0f, OideGlobal.yPos - 580.0f*ww, 1.0f));
		
		Vector2 gazouSizeBlackRatio = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		// The icon is scaled to 0.6 of the common 200/640 scale.
		gameObject.transform.localScale = new Vector3 (gazouSizeBlackRatio.x * 200 / 640, gazouSizeBlackRatio.x * 200 / 640, 1.0f)*0.6f;

		bc2d = gameObject.GetComponent<BoxCollider2D>();
		
		chara = GameObject.Find ("homeChar");
		hc = chara.GetComponent<HomeChar>();
		
		sr = gameObject.GetComponent<SpriteRenderer>();
		
		yHidari = GameObject.Find ("CCYajirusiHidari");
		hidari = yHidari.GetComponent<CCYajirusiHidari>();

		charaStatus = GameObject.Find ("ccStatusBG");
		ccs = charaStatus.GetComponent<CCStatusBG>();

		ccLevel = GameObject.Find ("CCLevel");
		ccl = ccLevel.GetComponent<CCLevel>();

		ccVoice = GameObject.Find ("CCVoice");
		ccv = ccVoice.GetComponent<CCVoice>();
	}
	
	// Update is called once per frame
	void Update () {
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

	/// <summary>
	/// The collider, and with it tapping, is enabled only when selectTarget is 0.
	/// </summary>
	public void SetCollider () {
		if (OideGlobal.selectTarget == 0) {
			bc2d.enabled = true;
		}
		else {
			bc2d.enabled = false;
		}
	}
	
	void Hide(){
		gameObject.transform.position = new Vector3 (0, -100.0f, 0f);
		
	}
	
	void Show(){
		// Shown at a quarter of the screen width, 590*ww below yPos.
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW/4, OideGlobal.yPos - 590.0f*ww, 1.0f));
		
	}
	
	void OnMouseUpAsButton () {
		// Taps count only while presses are allowed and isRelease1 equals 1.
		if (OideGlobal.canPress && OideGlobal.isRelease1 == 1) {
			OideGlobal.charaIdTmp = 1;

			AudioManager.Instance.PlaySE (EnumData.SE.choice02, false);
			
			OideGlobal.canPress = false;
			// Locks further presses for 0.2 seconds.
			OideGlobal.canPressWait = 0.2f;
			
			hc.ChangeSprite(OideGlobal.charaIdTmp);
			
			// ResetSDChara runs before ChangeSprite(1), so this icon's highlighted sprite is set
			// last.
			hidari.ResetSDChara();
			
			ChangeSprite(1);
			ccs.ChangeSprite(0);
			ccl.ChangeText(0);
			ccv.ChangeText(0);
		}
	}

	public void ChangeSprite(int i) {
		// Fetches the renderer if Start has not run yet, so other objects can call this early.
		if(sr == null) {
			sr = gameObject.GetComponent<SpriteRenderer>();
		}

		sr.sprite = sp[i];
	}
}
