/*
 * Places the shop background once at Start, centered horizontally 65*ww screen pixels below yPos,
 * and scales it to the visible width like the other shop objects.
 */
using UnityEngine;

public class ShopBG : MonoBehaviour {
	private float ww;
	
	// Use this for initialization
	void Start () {
		ww = OideGlobal.scW / 640.0f;
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW/2.0f, OideGlobal.yPos - 65*ww, 1));
		Vector2 mbx = Camera.main.ViewportToWorldPoint(new Vector2 (1, 1));
		this.gameObject.transform.localScale = new Vector3 (mbx.x*200/640, mbx.x*200/640, 1);
	}
}
