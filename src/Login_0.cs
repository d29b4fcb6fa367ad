using UnityEngine;

public class Login_0 : MonoBehaviour {
	
	private float ww;
	// Use this for initialization
	void Start () {
	
		// Placed at screen centre, 350 design pixels below yPos, with the same width-based scale
		// as the other sprites; set once and never moved.
		ww = OideGlobal.scW / 640f;
		
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
		new Vector3(OideGlobal.scW/2f, OideGlobal.yPos - 350*ww, 1) );
		
		Vector2 manualResolution = Camera.main.ViewportToWorldPoint(
			new Vector2(1, 1)
			);
		
		gameObject.transform.localScale = new Vector3(manualResolution.x * 200 / 640, manualResolution.x * 200 / 640, 1);

	
	}
	

}
