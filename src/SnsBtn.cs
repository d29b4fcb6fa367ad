/*
 * Share button that swaps between released sp[0] and pressed sp[1] only while OideGlobal.canPress
 * is set. A completed tap plays a sound, and one second later shares a fixed message through
 * SocialConnector.
 */
using UnityEngine;
using System.Collections;

public class SnsBtn : MonoBehaviour {
	
	SpriteRenderer sr;
	SNSBtns sns;
	public Sprite[] sp = new Sprite[2];

	// Use this for initialization
	void Start () {
		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.sprite = sp[0];
		// Setting canPress here means input starts unlocked whatever an earlier screen left it as.
		OideGlobal.canPress = true;
		sns = gameObject.GetComponentInChildren<SNSBtns>();
	}

	void OnMouseDown(){
		if(OideGlobal.canPress){
			sr.sprite = sp[1];
		}
	}

	void OnMouseExit(){
		if(OideGlobal.canPress){
			sr.sprite = sp[0];
		}
	}

	void OnMouseUp(){
		if(OideGlobal.canPress){
			sr.sprite = sp[0];
		}
	}

	void OnMouseUpAsButton(){
		if(OideGlobal.canPress){
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			// Unlike the close button, this does not lock canPress, so repeated taps each start
			// another share.
			StartCoroutine("onSNS");
		}
	}

	IEnumerator onSNS(){
		yield return new WaitForSeconds(1f);
		SocialConnector.Share("蒼の彼方のフォーリズム フライングタッチ！』絶賛配信中！⇒https://share.example/app");
	}
}
