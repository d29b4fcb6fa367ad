using UnityEngine;

public class Life3 : MonoBehaviour {
	
	private float hh;
	private float ww;
	private SpriteRenderer sr;
	
	private int spNo;
	public Sprite[] sp = new Sprite[2];
	
	void Start () {
		
		
		// hh is computed but never read here; only ww drives the layout.
		hh = OideGlobal.scH / 1136f;
		ww = OideGlobal.scW / 640f;

	
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
			new Vector3(170*ww, OideGlobal.yPos - 140*ww, 1) );

		
		Vector2 manualResolution = Camera.main.ViewportToWorldPoint(
			new Vector2(1, 1)
			);
		
		gameObject.transform.localScale = new Vector3(manualResolution.x * 200 / 640, manualResolution.x * 200 / 640, 1);
		
		sr = gameObject.GetComponent<SpriteRenderer>();
		
		// Start checks stamina > 0 for every icon; Update then applies this icon's own threshold
		// from the next frame.
		if(OideGlobal.stamina > 0)
		{
			spNo = 0;
		}else{
			spNo = 1;
		}
		sr.sprite = sp[spNo];
		
	}
	
	void Update () {
		
	
		
		// Icon 3 stays lit only while stamina is at least 3.
		if(OideGlobal.stamina > 2)
		{
			if(spNo == 1)
			{
				spNo = 0;
				sr.sprite = sp[spNo];
			}
		}else{
			if(spNo == 0)
			{
				spNo = 1;
				sr.sprite = sp[spNo];
			}
		}
		
		// In mode 2 the icon is parked at y = -100; the -50 test makes each move happen once per
		// mode change.
		if(OideGlobal.mode == 2)
		{
			if(gameObject.transform.position.y > -50)
			{
				Hide();
			}
		}else{
			if(gameObject.transform.position.y < -50)
			{
				Show();
			}
		}
	}
	
	private void Show()
	{
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (
			new Vector3(170*ww, OideGlobal.yPos - 140*ww, 1) );

	}
	private void Hide()
	{
		gameObject.transform.position = new Vector3(0, -100, 0);
	}
}
