/*
 * Slides the gacha confirm dialog on and off screen by polling the static isShowGachaDialog flag
 * that the buttons set. Update moves it to y = 0 when the flag is set and it sits below -500, and
 * back to -1000 when the flag is cleared. dialogNo selects the dialog sprite on each show. Start
 * resets all three statics, so values left from an earlier visit don't carry over.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDialogCon : MonoBehaviour {

	private Image img;
	public Sprite[] sp = new Sprite[3];
	private RectTransform rt;
	private RectTransform rtOK;
	private RectTransform rtCancel;
	private RectTransform rtMovie;
	public static bool isShowGachaDialog = false;
	public static int dialogNo;
	public static bool isPlayMovie;

	void Start () {
		isShowGachaDialog = false;
		dialogNo = 0;
		isPlayMovie = false;
		rt = gameObject.GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(0, -1000f);
		img = transform.FindChild("Dialog").gameObject.GetComponent<Image>();
		rtOK = transform.FindChild("OKBtn").gameObject.GetComponent<RectTransform>();
		rtCancel = transform.FindChild("CancelBtn").gameObject.GetComponent<RectTransform>();
	}

	void Update () {
		if(isShowGachaDialog){
			// The -500 threshold makes Show and Hide run once per flag change instead of every
			// frame.
			if(rt.anchoredPosition.y < -500f){
				Show();
			}
		}

		if(!isShowGachaDialog){
			if(rt.anchoredPosition.y > -500f){
				Hide();
			}
		}
	}

	void Show(){
		// dialogNo must stay within 0..2 to index the three sprites.
		img.sprite = sp[dialogNo];
		rtOK.anchoredPosition = new Vector2(1.55f, -5.38f);
		rtCancel.anchoredPosition = new Vector2(-0.55f, -5.38f);
		rt.anchoredPosition = new Vector2(0, 0);
	}

	void Hide(){
		rt.anchoredPosition = new Vector2(0, -1000f);
	}
}
