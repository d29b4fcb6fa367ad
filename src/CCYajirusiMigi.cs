/*
 * Right arrow that mirrors the left one and sits at the right screen edge while isShowCCSet is
 * true. A tap shows the pressed sprite, locks input for 0.3 seconds and raises isSlideMigi. It
 * then raises selectTarget by one, up to 2, and every portrait updates its collider. Unlike the
 * left arrow, it does not reset the portrait sprites at start.
 */
using UnityEngine;

public class CCYajirusiMigi : MonoBehaviour {

	private float ww, hh;

	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];

	private int spNo;

	private GameObject asuka;
	private GameObject misaki;
	private GameObject masiro;
	private GameObject rika;
	private GameObject reiko;

	private CCSDAsuka ccAsuka;
	private CCSDMisaki ccMisaki;
	private CCSDMasiro ccMasiro;
	private CCSDRika ccRika;
	private CCSDReiko ccReiko;

	// Use this for initialization
	void Start () {

		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW , OideGlobal.yPos - 580f * ww, 1));
		
		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x*200/640f, rightTopPos.x*200/640f, 1);

		sr = this.gameObject.GetComponent<SpriteRenderer>();
		spNo = 0;
		sr.sprite = sp[spNo];

		asuka  = GameObject.Find("sdAsuka");
		misaki = GameObject.Find("sdMisaki");
		masiro = GameObject.Find("sdMashiro");
		rika   = GameObject.Find("sdRika");
		reiko  = GameObject.Find("sdReiko");

		ccAsuka  = asuka.GetComponent<CCSDAsuka>();
		ccMisaki = misaki.GetComponent<CCSDMisaki>();
		ccMasiro = masiro.GetComponent<CCSDMasiro>();
		ccRika   = rika.GetComponent<CCSDRika>();
		ccReiko  = reiko.GetComponent<CCSDReiko>();

	}
	
	// Update is called once per frame
	void Update () {
		// canPressが解除されているとき
		if(OideGlobal.canPress && spNo == 1)
		{
			// The pressed sprite stays until canPress is true again.
			spNo = 0;
			sr.sprite = sp[spNo];
		}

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

	private void OnMouseUpAsButton() {
		if(OideGlobal.canPress && spNo == 0 && !OideGlobal.isShowDialog)
		{
			spNo = 1;
			sr.sprite = sp[spNo];
            AudioManager.Instance.PlaySE(EnumData.SE.choice02);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.3f;
			OideGlobal.isSlideMigi = true;
			if(OideGlobal.selectTarget < 2){
				// Example: going from 1 to 2 makes the portrait that needs selectTarget 2
				// tappable. At 2 the tap still plays its sound and sets isSlideMigi, but the
				// target stays.
				OideGlobal.selectTarget++;
				ccRika.SetCollider();
				ccReiko.SetCollider();
				ccAsuka.SetCollider();
				ccMisaki.SetCollider();
				ccMasiro.SetCollider();
			}
		}
	}

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}

	void Show () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW  , OideGlobal.yPos - 580f * ww, 1));
	}
}
