/*
 * Slides the strip of character icons sideways to the stop chosen by OideGlobal.selectTarget while
 * the change set is shown. The slide direction is set by the isSlideHidari or isSlideMigi flag,
 * and the strip snaps to the stop and clears the flag once it passes it.
 */
using UnityEngine;

public class CCSDChars : MonoBehaviour {
	private float ww;
	private float hh;
	private float speed;
	private float[] moveTarget = new float[5];

	// Use this for initialization
	void Start () {
		ww = OideGlobal.scW / 640.0f;
		hh = OideGlobal.scH / 1136.0f;
		speed = 10.0f;

		for (int i = 0; i < 5; i++) {
			// Screen-x stops for five positions, each a quarter screen further left; for example,
			// scW 640 gives 0, -160, -320, -480 and -640.
			moveTarget[i] = -1*(OideGlobal.scW*i)/4.0f;
		}


		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f));
	}
	
	public void SetZero () {
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f));
	}
	
	// Update is called once per frame
	void Update () {
		if (OideGlobal.isShowCCSet) {
			if (OideGlobal.isSlideHidari) {
				// Moves right at speed world units per second; selectTarget must be 0 to 4 to
				// index moveTarget.
				gameObject.transform.Translate(speed*Time.deltaTime, 0.0f, 0.0f);
				// Overshooting the stop snaps the strip back onto it and ends the slide.
				if (gameObject.transform.position.x > Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(moveTarget[OideGlobal.selectTarget], 0.0f, 0.0f)).x) {
					gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(moveTarget[OideGlobal.selectTarget], 0.0f, 0.0f));
					OideGlobal.isSlideHidari = false;
				}
			}
			else if (OideGlobal.isSlideMigi) {
				gameObject.transform.Translate(-speed*Time.deltaTime, 0.0f, 0.0f);
				if (gameObject.transform.position.x < Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(moveTarget[OideGlobal.selectTarget], 0.0f, 0.0f)).x) {
					gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(moveTarget[OideGlobal.selectTarget], 0.0f, 0.0f));
					OideGlobal.isSlideMigi = false;
				}
			}
		}
	}
}
