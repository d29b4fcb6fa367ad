/*
 * Toggles the FEVER item on the start screen, placed right of centre on the lower item row and
 * shown only in mode 1. spNo holds the state: 0 not selected, 1 selected, 2 none owned. A tap
 * flips it, stores it in GlobalParams.Instance.useItem_fever, plays a sound and locks input for
 * 0.2 seconds. The label shows how many would remain after use.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// スタート画面のアイテム「FEVER」ボタンのクラス
/// </summary>
public class PrepBtnFever : MonoBehaviour
{
	public Text itemNumText;
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	private int spNo;
	public Sprite[] sp = new Sprite[3];
	private void Start ()
	{
		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 2f + 140f * ww, OideGlobal.yPos - 540f * ww, 1f));
		Vector2 pos = Camera.main.ViewportToWorldPoint (new Vector2 (1f, 1f));
		gameObject.transform.localScale = new Vector3 (pos.x * 200 / 640, pos.x * 200 / 640, 1f);
		sr = gameObject.GetComponent<SpriteRenderer> ();
		sr.sprite = sp [spNo];
		// Resets the item to not selected each time this object starts.
		GlobalParams.Instance.useItem_fever = spNo;
	}
	private void Update ()
	{
		if (OideGlobal.mode == 1) {
			if (this.gameObject.transform.position.y < -10f) {
				Show ();
			}
		} else {
			if (this.gameObject.transform.position.y > -10f) {
				Hide ();
			}
		}
	}
	private void OnMouseUpAsButton ()
	{
		// Requires at least one item, unlocked input and no open dialog.
		if (GlobalParams.Instance.fever > 0 && OideGlobal.canPress && !OideGlobal.isShowDialog) {
			if (spNo == 0) {
				spNo = 1;
				// Selecting subtracts the one about to be used: fever 5 shows ×4.
				itemNumText.text = "×" + (GlobalParams.Instance.fever - 1).ToString ();
			} else {
				spNo = 0;
				itemNumText.text = "×" + GlobalParams.Instance.fever.ToString ();
			}
			GlobalParams.Instance.useItem_fever = spNo;
			sr.sprite = sp [spNo];
			AudioManager.Instance.PlaySE (EnumData.SE.buy, false);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.2f;
		}
	}
	private void Hide ()
	{
		gameObject.transform.position = new Vector3 (0f, -100f, 0f);
	}
	private void Show ()
	{
		// Show rebuilds the label from the stored state, so the count stays right after the button
		// has been hidden and shown again.
		if (GlobalParams.Instance.fever > 0) {
			sr.sprite = sp [spNo];
			if (spNo == 0) {
				itemNumText.text = "×" + GlobalParams.Instance.fever.ToString ();
			} else {
				itemNumText.text = "×" + (GlobalParams.Instance.fever - 1).ToString ();
			}
		} else {
			// Index 2 is the none-owned sprite, and taps stay ignored while fever is 0.
			sr.sprite = sp [2];
			itemNumText.text = "×" + GlobalParams.Instance.fever.ToString ();
		}
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 2f + 140f * ww, OideGlobal.yPos - 540f * ww, 1f));
	}
}
