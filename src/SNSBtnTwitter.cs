/*
 * Shares the same fixed message through SocialConnector when tapped, then hides the enclosing
 * SNSBtns panel.
 */
using UnityEngine;

public class SNSBtnTwitter : MonoBehaviour {

	private SNSBtns sns;

	void Start () {
		sns = gameObject.GetComponentInParent<SNSBtns>();
	}

	void OnMouseUpAsButton(){
		SocialConnector.Share("蒼の彼方のフォーリズム フライングタッチ！』絶賛配信中！⇒https://share.example/app");
		sns.Hide();
	}
}
