/*
 * Tutorial page display: parked at y = 9999 until OideGlobal.isTutorial turns on, then centred on
 * the screen, and parked again when it turns off; a y threshold of 1000 tells parked from shown.
 * Its sprite becomes sp[tutorialPageNo] whenever the page buttons raise isChangeTutorial.
 */
using UnityEngine;

public class HomeTutorial : MonoBehaviour
{
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[4];

	void Start()
	{
		gameObject.transform.position = new Vector3(0f, 9999f, 0f);
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
		sr = gameObject.GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		if(OideGlobal.isTutorial)
		{
			if(gameObject.transform.position.y > 1000.0f)
			{
				gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 2, OideGlobal.scH / 2, 1));
			}
		}

		if(!OideGlobal.isTutorial)
		{
			if(gameObject.transform.position.y < 1000.0f)
			{
				gameObject.transform.position = new Vector3(0f, 9999f, 0f);
			}
		}

		if(OideGlobal.isChangeTutorial)
		{
			// Page numbers 0 to 3 index the four sprites; Start sets no sprite, so a page shows
			// here only after a change is flagged.
			sr.sprite = sp[OideGlobal.tutorialPageNo];
			OideGlobal.isChangeTutorial = false;
		}
	}
}
