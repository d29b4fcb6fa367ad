/*
 * Drives the character-change button, which switches the home layout to character-select mode
 * (mode 2). Its sprites come in pairs per character, chosen from OideGlobal.chara_id; the second
 * of each pair shows while pressed. A tap primes the five SD character objects and sets a
 * cooldown. Once OideGlobal.canPressWait falls below zero, Update switches the mode and sets the
 * shared visibility flags that the other home objects read. The button hides or reappears from
 * OideGlobal.isShowCCBtn.
 */
using UnityEngine;

public class HomeBtnCC : MonoBehaviour
{
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	/// <summary>
	/// Two sprites per character: chara_id 3 gives index 4 at rest and 5 while pressed.
	/// </summary>
	public Sprite[] sp = new Sprite[4];
	private int spNo;
	private float wait = 0.5f;
	private bool isTap;
	private GameObject sdChars;
	private CCSDChars ccSD;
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
	/// <summary>
	/// Resting sprite index, chara_id * 2 - 2; the pressed sprite is this plus one.
	/// </summary>
	private int defSpNo;

	// Use this for initialization
	void Start()
	{
		ww = OideGlobal.scW / 640;
		hh = OideGlobal.scH / 1136;

		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW, OideGlobal.yPos - (665 * ww), 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
		sr = gameObject.GetComponent<SpriteRenderer>();
		defSpNo = OideGlobal.chara_id * 2 - 2;
		spNo = defSpNo;
		sr.sprite = sp[spNo];

		// These lookups need objects with these exact names in the scene; GameObject.Find returns
		// null for a missing one, and the following GetComponent call then throws.
		sdChars = GameObject.Find("SDCharas");
		ccSD = sdChars.GetComponent<CCSDChars>();

		asuka = GameObject.Find ("sdAsuka");
		misaki = GameObject.Find ("sdMisaki");
		masiro = GameObject.Find ("sdMashiro");
		rika = GameObject.Find ("sdRika");
		reiko = GameObject.Find ("sdReiko");
		ccAsuka = asuka.GetComponent<CCSDAsuka>();
		ccMisaki = misaki.GetComponent<CCSDMisaki>();
		ccMasiro = masiro.GetComponent<CCSDMasiro>();
		ccRika = rika.GetComponent<CCSDRika>();
		ccReiko = reiko.GetComponent<CCSDReiko>();
	}
	
	// Update is called once per frame
	void Update()
	{
		wait -= Time.deltaTime;
		if(wait < 0.0f)
		{
			if(spNo == 1)
			{
				spNo = defSpNo;
				sr.sprite = sp[spNo];
			}
		}

		// Second half of a tap: it runs after the cooldown set in OnMouseUpAsButton lapses while
		// no dialog is open, and clearing isTap makes it fire once.
		if(OideGlobal.canPressWait < 0.0f && isTap && !OideGlobal.isShowDialog)
		{
			GoogleAnalyticsManager.SendLogScreenName("Home_CharaSelect");
			spNo = defSpNo;
			sr.sprite = sp[spNo];
			// isChangeMode tells HomeMainPanelBG to swap to the new mode's sprite; the flags below
			// pick which home objects stay on screen.
			OideGlobal.isChangeMode = true;
			OideGlobal.mode = 2;
			OideGlobal.isShowCCBtn = false;
			OideGlobal.isShowPlayBtn = false;
			OideGlobal.isShowVoiceBtn = false;
			OideGlobal.isShowAlbumBtn = false;
			OideGlobal.isShowBackBtn = true;
			OideGlobal.isShowCharacter = true;
			OideGlobal.isShowCCSet = true;
			isTap = false;
		}

		if(OideGlobal.isShowCCBtn)
		{
			// Hidden objects are parked at y = -100, so a y below -10 means hidden.
			if(transform.position.y < -10.0f)
			{
				Show();
			}
		}else
		{
			if(transform.position.y > -10.0f)
			{
				Hide();
			}
		}
	}

	void OnMouseDown() {
		wait = 0.4f;
		spNo = defSpNo + 1;
		sr.sprite = sp[spNo];
	}

	void OnMouseExit() {
		spNo = defSpNo;
		sr.sprite = sp[spNo];
	}

	void OnMouseUpAsButton() {
		// Gated on canPressWait alone, not on canPress or isShowDialog.
		if(OideGlobal.canPressWait < 0) {

			// キャラボイス
			AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.moveCharaSelectScene);

			wait = 0.5f;
			spNo = defSpNo + 1;
			sr.sprite = sp[spNo];
			// 決定音
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;

			OideGlobal.isSlideMigi = true;

			// Character 4 maps to select target 1, character 5 to 2, and every other id to 0.
			if(OideGlobal.chara_id == 4){
				OideGlobal.selectTarget = 1;
			}else if(OideGlobal.chara_id == 5){
				OideGlobal.selectTarget = 2;
			}else{
				OideGlobal.selectTarget = 0;
			}
			ccRika.SetCollider ();
			ccReiko.SetCollider ();
			ccAsuka.SetCollider ();
			ccMisaki.SetCollider ();
			ccMasiro.SetCollider ();

			OideGlobal.charaIdTmp = OideGlobal.chara_id;

			ccSD.SetZero ();
			isTap = true;
		}
	}

	private void Hide()
	{
		gameObject.transform.position = new Vector3(0f, -100.0f, 0f);
	}

	private void Show()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW, OideGlobal.yPos - (665 * ww), 1));
	}

	/// <summary>
	/// Call after OideGlobal.chara_id changes so the button shows that character's resting sprite.
	/// </summary>
	public void ChangeDefSprite(){
		defSpNo = OideGlobal.chara_id * 2 - 2;
		spNo = defSpNo;
		sr.sprite = sp[spNo];
	}
}
