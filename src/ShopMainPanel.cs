/*
 * Places the shop panel once at Start at the horizontal center and yPos, scaled by the visible
 * world width over 640 like ShopMain.
 */
using UnityEngine;

public class ShopMainPanel : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW/2.0f, OideGlobal.yPos, 1));
		Vector2 mbx = Camera.main.ViewportToWorldPoint(new Vector2 (1, 1));
		this.gameObject.transform.localScale = new Vector3 (mbx.x*200/640, mbx.x*200/640, 1);
	}
}
