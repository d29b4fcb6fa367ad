/*
 * Background panel whose sprite follows OideGlobal.mode, indexed as sp[mode]. It consumes
 * OideGlobal.isChangeMode, which the home buttons raise when they switch modes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeMainPanelBG : MonoBehaviour
{
	private float hh;
	private float ww;
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];
	public Text timeLeft;

	void Start () {
		hh = OideGlobal.scH / 1136;
		ww = OideGlobal.scW / 640;

		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f, OideGlobal.yPos - (96 * ww), 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);
		Debug.Log(gameObject.transform.localScale);

		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.sprite = sp[OideGlobal.mode];
	}

	// Update is called once per frame
	void Update()
	{
		if(OideGlobal.isChangeMode)
		{
			ChangeSprite();
		}
	}

	private void ChangeSprite()
	{
		sr.sprite = sp[OideGlobal.mode];

		// Cleared so the swap runs once per mode change.
		OideGlobal.isChangeMode = false;
	}
}
