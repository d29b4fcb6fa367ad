/*
 * Runs the result screen's close button, shown only in mode 3. A tap plays a sound, locks input
 * and sends the HOME API request with OnComplete as its callback. A non-empty reply is passed to
 * APIConnectManager and sets isTap. Update then waits for the pressed-sprite timer, after which it
 * either opens dialog 0 when the user has no name or returns to mode 0 with the home-screen show
 * flags set.
 */
using UnityEngine;
/// <summary>
/// リザルト画面の「もどる」ボタンのクラス
/// </summary>
public class ResultBtnClose : MonoBehaviour
{
	private SpriteRenderer sr;
	private int spNo;
	private bool isTap;
	private float ww;
	public Sprite[] sp = new Sprite[2];
	private float wait = 0.5f;
	private void Start ()
	{
		ww = OideGlobal.scW / 640f;
		// Starts parked at y -100, so Update calls Show on the first frame in mode 3.
		gameObject.transform.position = new Vector3 (0f, -100f, 0f);
		Vector2 pos = Camera.main.ViewportToWorldPoint (new Vector2 (1f, 1f));
		gameObject.transform.localScale = new Vector3 (pos.x * 200 / 640, pos.x * 200 / 640, 1f);
		sr = gameObject.GetComponent<SpriteRenderer> ();
	}
	private void Update ()
	{
		if (OideGlobal.mode == 3) {
			if (this.gameObject.transform.position.y < -10f) {
				Show ();
			}
		} else {
			if (this.gameObject.transform.position.y > -10f) {
				Hide ();
			}
		}
		// The timer counts down only while positive, so it stops just below zero and the isTap
		// check below can then pass.
		if (wait > 0f) {
			wait -= Time.deltaTime;
		}
		// Needs both a completed HOME reply and an expired press timer before the screen changes.
		if (isTap && wait < 0f) {
			spNo = 0;
			sr.sprite = sp [spNo];
			isTap = false;
			// A user_name of "none" opens dialog 0 and keeps the result screen instead of leaving
			// it.
			if (OideGlobal.user_name == "none") {
				OideGlobal.isShowDialog = true;
				OideGlobal.dialogNo = 0;
			} else {
				OideGlobal.mode = 0;
				OideGlobal.isChangeMode = true;
				OideGlobal.isShowCharacter = true;
				OideGlobal.isShowCCBtn = true;
				OideGlobal.isShowAlbumBtn = true;
				OideGlobal.isShowPlayBtn = true;
				OideGlobal.isShowVoiceBtn = true;
				OideGlobal.isShowBackBtn = false;
				OideGlobal.canPressWait = 0.3f;
				OideGlobal.canPress = false;
				OideGlobal.isShowDialog = false;
			}
		}
	}
	private void OnMouseDown ()
	{
		// Unlike the tap handler, press and exit change the sprite even while a dialog is open.
		wait = 0.4f;
		spNo = 1;
		sr.sprite = sp [spNo];
	}
	private void OnMouseExit ()
	{
		spNo = 0;
		sr.sprite = sp [spNo];
	}
	private void OnMouseUpAsButton ()
	{
		if (OideGlobal.canPress && !OideGlobal.isShowDialog) {
			wait = 0.5f;
			spNo = 1;
			sr.sprite = sp [spNo];
			AudioManager.Instance.PlaySE (EnumData.SE.kettei, false);
			OideGlobal.canPress = false;
			// The request names this object and the method "OnComplete", which receives the reply
			// as a JSON string.
			SingletonBase<APIConnectManager>.Instance.Send (APINameData.HOME, new SendParam (), gameObject, "OnComplete", false);
		}
	}
	public void Show ()
	{
		// Placed a quarter of the screen width from the left, 800 scaled units below
		// OideGlobal.yPos.
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4f, OideGlobal.yPos - 800f * ww, 1f));
	}
	public void Hide ()
	{
		gameObject.transform.position = new Vector3 (0f, -100f, 0f);
	}
	private void OnComplete (string json)
	{
		// An empty or null reply leaves isTap false, so the screen does not change.
		if (!string.IsNullOrEmpty (json)) {
			SingletonBase<APIConnectManager>.Instance.onHomeAPIComplete (json);
			OideGlobal.canPressWait = 0.3f;
			isTap = true;
		}
	}
}
