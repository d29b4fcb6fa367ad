/*
 * Places this object on start at the screen's horizontal center, at height OideGlobal.yPos.
 */
using UnityEngine;

public class GachaBG : MonoBehaviour {

	void Start () {
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW/2f, OideGlobal.yPos, 1f));
	}
}
