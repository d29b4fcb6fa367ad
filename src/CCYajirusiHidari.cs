/*
 * Left arrow of the character carousel, which also resets the portrait sprites. A tap works only
 * when input is open and no dialog shows. It switches to the pressed sprite, plays a sound, locks
 * input for 0.3 seconds and raises isSlideHidari. It then steps selectTarget down by one, never
 * below 0, and has every portrait recompute whether it can be tapped. Update restores the normal
 * sprite once canPress is true again and shows or hides the arrow with isShowCCSet.
 */
using UnityEngine;

public class CCYajirusiHidari : MonoBehaviour {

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
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0  , OideGlobal.yPos - 580f * ww, 1));
		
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

		// Called here so locked characters show their locked sprite from the start. The portraits
		// fetch their own SpriteRenderer in ChangeSprite if their Start has not run yet.
		ResetSDChara();

	}
	
	// Update is called once per frame
	void Update () {
		// canPressが解除されているとき
		if(OideGlobal.canPress && spNo == 1)
		{
			// spNo 1 marks the pressed state. Another press is accepted only after this block
			// returns it to 0.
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
			OideGlobal.isSlideHidari = true;
			if(OideGlobal.selectTarget > 0){
				// Example: going from 1 to 0 removes the colliders of both the portrait that needs
				// 1 or more and the one that needs exactly 2.
				OideGlobal.selectTarget--;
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
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0  , OideGlobal.yPos - 580f * ww, 1));
	}

	public void ResetSDChara () {
		// Sprite 0 is the normal portrait and 2 the locked one, chosen by each isReleaseN flag
		// being 1. The first portrait gets no such check.
		ccAsuka.ChangeSprite(0);
		if(OideGlobal.isRelease2 == 1){
			ccMisaki.ChangeSprite(0);
		}else{
			ccMisaki.ChangeSprite(2);
		}
		if(OideGlobal.isRelease3 == 1){
			ccMasiro.ChangeSprite(0);
		}else{
			ccMasiro.ChangeSprite(2);
		}
		if(OideGlobal.isRelease4 == 1){
			ccRika.ChangeSprite(0);
		}else{
			ccRika.ChangeSprite(2);
		}
		if(OideGlobal.isRelease5 == 1){
			ccReiko.ChangeSprite(0);
		}else{
			ccReiko.ChangeSprite(2);
		}

	}

}
