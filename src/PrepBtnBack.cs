/*
 * Drives the start screen's back button: it places and scales a sprite from the screen size, then
 * each frame shows it or parks it off-screen according to OideGlobal.isShowBackBtn, and swaps
 * between a normal and a pressed sprite. A tap plays a sound, blocks other input through
 * OideGlobal.canPress and canPressWait, and sets isTap. A later Update, once canPressWait is below
 * zero and no dialog is open, returns to mode 0 and sets the show flags for the home-screen
 * buttons.
 */
using UnityEngine;
/// <summary>
/// スタート画面の「戻る」ボタンのクラス
/// </summary>
public class PrepBtnBack : MonoBehaviour
{
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	private int spNo;
	private bool isTap;
	public Sprite[] sp = new Sprite[2];
	/// <summary>
	/// Seconds before the pressed sprite reverts to normal; Update counts it down every frame.
	/// </summary>
	private float wait = 0.5f;
	private void Start ()
	{
		// Scale factor from a 640-wide layout: a scW of 1280 gives ww 2, so the 120 offset below
		// becomes 240 pixels.
		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (120f * ww, OideGlobal.yPos - 777f * ww, 1f));
		Vector2 pos = Camera.main.ViewportToWorldPoint (new Vector2 (1f, 1f));
		// Scale comes from the world x of the viewport's top-right corner, so the sprite keeps the
		// same share of the screen width.
		gameObject.transform.localScale = new Vector3 (pos.x * 200 / 640, pos.x * 200 / 640, 1f);
		sr = gameObject.GetComponent<SpriteRenderer> ();
		sr.sprite = sp [spNo];
	}
	private void Update ()
	{
		wait -= Time.deltaTime;
		if (wait < 0f && spNo == 1) {
			spNo = 0;
			sr.sprite = sp [spNo];
		}
		if (OideGlobal.isShowBackBtn) {
			// Hide parks the button at y -100, so a y below -10 means it is hidden; this test
			// moves it only when its state must change.
			if (this.transform.position.y < -10f) {
				Show ();
			}
		} else {
			if (this.transform.position.y > -10f) {
				Hide ();
			}
		}
		// OnMouseUpAsButton sets canPressWait to 0.5, so this block runs only on a later frame,
		// once that wait has dropped below zero again.
		if (OideGlobal.canPressWait < 0f && isTap && !OideGlobal.isShowDialog) {
			GoogleAnalyticsManager.SendLogScreenName ("Home");
			OideGlobal.isChangeMode = true;
			OideGlobal.mode = 0;
			isTap = false;
			OideGlobal.isShowCCBtn = true;
			OideGlobal.isShowPlayBtn = true;
			OideGlobal.isShowVoiceBtn = true;
			OideGlobal.isShowAlbumBtn = true;
			OideGlobal.isShowBackBtn = false;
			OideGlobal.isShowCharacter = true;
			OideGlobal.isShowCCSet = false;
		}
	}
	private void OnMouseDown ()
	{
		if (!OideGlobal.isShowDialog) {
			wait = 0.4f;
			spNo = 1;
			sr.sprite = sp [spNo];
		}
	}
	private void OnMouseExit ()
	{
		if (!OideGlobal.isShowDialog) {
			spNo = 0;
			sr.sprite = sp [spNo];
		}
	}
	private void OnMouseUpAsButton ()
	{
		if (OideGlobal.canPressWait < 0f && !OideGlobal.isShowDialog) {
			wait = 0.5f;
			spNo = 1;
			sr.sprite = sp [spNo];
			AudioManager.Instance.PlaySE (EnumData.SE.back, false);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
			isTap = true;
		}
	}
	private void Hide ()
	{
		gameObject.transform.position = new Vector3 (0f, -100f, 0f);
	}
	private void Show ()
	{
		// In modes other than 1 and 2 the button stays parked, so Show runs again on every frame
		// while the flag is set.
		if (OideGlobal.mode == 1) {
			gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (120f * ww, OideGlobal.yPos - 777f * ww, 1f));
		} else if (OideGlobal.mode == 2) {
			gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (90f * ww, OideGlobal.yPos - 768f * ww, 1f));
		}
	}
}
