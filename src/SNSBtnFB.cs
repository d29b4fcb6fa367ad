/*
 * A completed tap shares a fixed promotional message through SocialConnector, then hides the
 * parent SNSBtns panel.
 */
using UnityEngine;

public class SNSBtnFB : MonoBehaviour {

	private SNSBtns sns;
	
	void Start () {
		sns = gameObject.GetComponentInParent<SNSBtns>();
	}

	void OnMouseUpAsButton(){
		SocialConnector.Share("蒼の彼方のフォーリズム フライングタッチ！』絶賛配信中！⇒https://share.example/app");
		sns.Hide();
	}
}
