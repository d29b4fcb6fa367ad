/*
 * Portrait button for character id 5 on the character-change screen. While OideGlobal.isShowCCSet
 * is true it sits a quarter screen past the right edge; otherwise it is parked at y = -100. The y
 * = -10 threshold tells the two states apart, so Show or Hide runs once per change instead of
 * every frame. Once that character is released, a tap stores 5 in charaIdTmp. It then refreshes
 * the home character, the other portraits, the status background, and the level and voice texts.
 */
using UnityEngine;

public class CCSDReiko : MonoBehaviour {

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
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0   , OideGlobal.yPos - 580f * ww, 1));
		
		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		// The scale follows the camera's world width. If the top-right corner is at x = 3.2, then
		// 3.2 * 200 / 640 = 1, and 0.6 after the shrink.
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

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}

	void Show () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW * 5f / 4f   , OideGlobal.yPos - 590f * ww, 1));
	}

	public void SetCollider () {
		// Only tappable on the last carousel position, selectTarget 2; the arrow buttons keep that
		// value between 0 and 2.
		if(OideGlobal.selectTarget == 2){
			bc2d.enabled = true;
		}else{
			bc2d.enabled = false;
		}
	}

	private void OnMouseUpAsButton () {
		if(OideGlobal.canPress && OideGlobal.isRelease5 == 1){
			OideGlobal.charaIdTmp = 5;

            AudioManager.Instance.PlaySE(EnumData.SE.choice02);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.2f;
			hc.ChangeSprite(OideGlobal.charaIdTmp);
			// ResetSDChara returns every portrait to its plain or locked sprite, so it must run
			// before ChangeSprite(1) marks this one as chosen.
			hidari.ResetSDChara();
			ChangeSprite(1);
			// The status panels use zero-based indices, so id 5 becomes 4.
			ccs.ChangeSprite(4);
			ccl.ChangeText(4);
			ccv.ChangeText(4);
		}
	}

	public void ChangeSprite (int i) {
		// sr can still be null when CCYajirusiHidari.Start calls ResetSDChara before this object's
		// Start has run, since Unity does not fix Start order between objects.
		if(sr == null){
			sr = this.gameObject.GetComponent<SpriteRenderer>();
		}
		sr.sprite = sp[i];
	}

}
