/*
 * Keeps a background sprite of the change set at screen x 0, 580*ww below OideGlobal.yPos. It is
 * parked at y -100 while isShowCCSet is false and restored when isShowCCSet becomes true.
 */
using UnityEngine;

public class CCSDBG : MonoBehaviour {
	private float ww;
	private float hh;

	// Use this for initialization
	void Start () {
		ww = OideGlobal.scW / 640.0f;
		hh = OideGlobal.scH / 1136.0f;
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (0.0f, OideGlobal.yPos - 580.0f*ww, 1.0f));
		
		Vector2 gazouSizeBlackRatio = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		gameObject.transform.localScale = new Vector3 (gazouSizeBlackRatio.x * 200 / 640, gazouSizeBlackRatio.x * 200 / 640, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// The -10 test relies on Hide using y -100, so each move happens only when visibility
		// changes.
		if (OideGlobal.isShowCCSet) {
			if (transform.position.y < -10) {
				Show ();
			}
		} else {
			if (transform.position.y > -10) {
				Hide();
			}
		}
	}

	void Hide(){
		gameObject.transform.position = new Vector3 (0, -100.0f, 0f);
		
	}
	
	void Show(){
		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (0, OideGlobal.yPos - 580.0f*ww, 1.0f));
		
	}
}
