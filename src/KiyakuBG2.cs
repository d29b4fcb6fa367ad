/*
 * Places this sprite 30 units, scaled by width/640, below OideGlobal.yPos, which KiyakuBG sets in
 * Awake.
 */
using UnityEngine;

public class KiyakuBG2 : MonoBehaviour
{
	void Start () {
		float sw = OideGlobal.scW / 640f;
		
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, OideGlobal.yPos - 30*sw,1));
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        this.gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1);
	}
}
