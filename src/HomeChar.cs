/*
 * Shows the chosen character's sprite on the home screen and places it according to the mode.
 * Update keeps the sprite in step with OideGlobal.chara_id and moves the character between its
 * mode-0 and mode-2 heights. It parks the character off-screen while OideGlobal.isShowCharacter is
 * false.
 */
using UnityEngine;

public class HomeChar : MonoBehaviour {
	private float ww;
	private float hh;
	private SpriteRenderer sr;
	/// <summary>
	/// Character charaId uses sp[charaId-1], so ids run from 1 to 5.
	/// </summary>
	public Sprite[] sp = new Sprite[5];
	private float wait = 0.2f;
	private float yPos;
	/// <summary>
	/// Screen-pixel offset below OideGlobal.yPos, scaled by ww: 445 in mode 0 and 330 in mode 2, so
	/// mode 2 sits higher. With ww = 1, y is yPos - 445 or yPos - 330, 115 pixels apart.
	/// </summary>
	private float yPos2 = 300f;
	private float yPosBase;
	private float speed = 2.0f;
	private bool isUp = true;
	private int chara_id;
	Vector2 max = new Vector2(0f, 0f);

	// Use this for initialization
	void Start () {
		hh = OideGlobal.scH / 1136;
		ww = OideGlobal.scW / 640;

		yPosBase = 0f * hh;

		yPos = 0f * hh;
		yPos2 = 445f;
		// Y座標を設定
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4 - 12f * hh, (OideGlobal.yPos - (yPos2 * ww) + yPosBase), 1));

		max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = Vector3.one * (max.x * 200 / 640);

		sr = gameObject.GetComponent<SpriteRenderer>();

		// An id of 0 or less leaves the renderer's current sprite in place.
		if(OideGlobal.chara_id > 0)
		{
			chara_id = OideGlobal.chara_id;
			sr.sprite = sp[OideGlobal.chara_id-1];
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(chara_id != OideGlobal.chara_id && OideGlobal.chara_id > 0)
		{
			chara_id = OideGlobal.chara_id;
			sr.sprite = sp[OideGlobal.chara_id-1];
		}
		if(OideGlobal.mode == 0)
		{
			// 400 lies between 330 and 445, so this test tells which height is in use and moves
			// the character only when the mode has changed.
			if(yPos2 < 400f)
			{
				yPos2 = 445f;
				gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4 - 12f * hh, (OideGlobal.yPos - (yPos2 * ww) + yPosBase), 1));
			}
		}else if(OideGlobal.mode == 2)
		{
			if(yPos2 > 400f)
			{
				yPos2 = 330f;
				gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4 - 12f * hh, (OideGlobal.yPos - (yPos2 * ww) + yPosBase), 1));
			}
		}

		if(OideGlobal.isShowCharacter)
		{
			if(transform.position.y < -10.0f)
			{
				Show();
			}
		}else
		{
			if(transform.position.y > -10.0f)
			{
				Hide();
			}
		}
	}

	public void ChangeSprite(int charaId)
	{
		// Does not update the chara_id field, so the sprite set here stays until
		// OideGlobal.chara_id changes to a different value.
		if(charaId > 0)
		{
			sr.sprite = sp[charaId-1];
		}

	}

	private void Hide()
	{
		gameObject.transform.position = new Vector3(0f, -100.0f, 0f);
	}

	private void Show()
	{
		// In modes other than 0 and 2 nothing moves, so the character stays parked.
		if(OideGlobal.mode == 0)
		{
			yPos2 = 445f;
			// Y座標を設定
			gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4 - 12f * hh, (OideGlobal.yPos - (yPos2 * ww) + yPosBase), 1));
		}else if(OideGlobal.mode == 2)
		{
			yPos2 = 330f;
			// Y座標を設定
			gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 4 - 12f * hh, (OideGlobal.yPos - (yPos2 * ww) + yPos), 1));
		}
	}
}
