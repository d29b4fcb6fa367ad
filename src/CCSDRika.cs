/*
 * Portrait button for character id 4. It shows at the right screen edge while isShowCCSet is true
 * and is parked at y = -100 otherwise; the y = -10 check makes each move happen once. Once
 * isRelease4 is 1, a tap stores 4 in charaIdTmp. It then updates the home character, the
 * portraits, the status background, and the level and voice texts.
 */
using UnityEngine;

public class CCSDRika : MonoBehaviour {

	private float ww, hh;

	private BoxCollider2D bc2d;
    private GameObject chara;
    private HomeChar hc;
    private SpriteRenderer sr;
    private GameObject yHidari;
    private CCYajirusiHidari hidari;
    private GameObject charaStatus;
    private CCStatusBG ccs;
    private GameObject ccLevel;
    private CCLevel ccl;
    private GameObject ccVoice;
    private CCVoice ccv;

    public Sprite[] sp = new Sprite[2];

	// Use this for initialization
	void Start () {

		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0  , OideGlobal.yPos - 580f * ww, 1));
		
		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		// Uses 0.6 of the camera-width scale: the world x of the right edge times 200 / 640.
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x*200/640f, rightTopPos.x*200/640f, 1)*0.6f;

		bc2d          = this.gameObject.GetComponent<BoxCollider2D>();
		chara         = GameObject.Find("homeChar");
		hc            = chara.GetComponent<HomeChar>();

		sr = this.gameObject.GetComponent<SpriteRenderer>();

		yHidari = GameObject.Find("CCYajirusiHidari");
		hidari  = yHidari.GetComponent<CCYajirusiHidari>();

		charaStatus = GameObject.Find("ccStatusBG");
		ccs         = charaStatus.GetComponent<CCStatusBG>();

		ccLevel = GameObject.Find("CCLevel");
		ccl     = ccLevel.GetComponent<CCLevel>();

		ccVoice = GameObject.Find("CCVoice");
		ccv     = ccVoice.GetComponent<CCVoice>();

	}
	
	// Update is called once per frame
	void Update () {

		if(OideGlobal.isShowCCSet){
			// 左へ出現中
			if(this.transform.position.y < -10){
				Show();
			}
		}else{
			// 非表示にする
			if(this.transform.position.y > -10){
				Hide();
			}
		}

	}

	public void SetCollider () {
		// Tappable on carousel positions 1 and 2 of the 0 to 2 range that the arrows keep.
		if(OideGlobal.selectTarget >= 1){
			bc2d.enabled = true;
		}else{
			bc2d.enabled = false;
		}
	}

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}

	void Show () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW  , OideGlobal.yPos - 590f * ww, 1));
	}

	private void OnMouseUpAsButton () {
		if(OideGlobal.canPress && OideGlobal.isRelease4 == 1){
			OideGlobal.charaIdTmp = 4;

            AudioManager.Instance.PlaySE(EnumData.SE.choice02);
			OideGlobal.canPress = false;
			// Locks input for 0.2 seconds here; the arrows use 0.3.
			OideGlobal.canPressWait = 0.2f;
			hc.ChangeSprite(OideGlobal.charaIdTmp);
			// The reset runs first so it cannot overwrite the selected sprite set two lines below.
			hidari.ResetSDChara();
			ChangeSprite(1);
			// Zero-based index: id 4 maps to 3.
			ccs.ChangeSprite(3);
			ccl.ChangeText(3);
			ccv.ChangeText(3);
		}
	}

	public void ChangeSprite (int i) {
		// The lazy lookup covers a call from CCYajirusiHidari that arrives before this object's
		// Start.
		if(sr == null){
			sr = this.gameObject.GetComponent<SpriteRenderer>();
		}
		sr.sprite = sp[i];
	}

}
