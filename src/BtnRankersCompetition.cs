/*
 * Shows a competition button on the home screen only while RankersManager reports that a
 * competition should be shown, and asks that manager to open it when tapped. Start places and
 * scales the button, then asks the manager to re-check. Each frame, Update parks the button
 * off-screen outside mode 0 and copies the manager's mShowCompetition flag into the renderer and
 * collider.
 */
using UnityEngine;

public class BtnRankersCompetition : MonoBehaviour
{
	public SpriteRenderer mySR;
	public BoxCollider2D myCol;
	private bool competitionEnabled;
	private float ww;
	private float hh;
	private Vector3 v3 = new Vector3(0,0,0);
	private bool isTap;

	/// <summary>
	/// Starts hidden and untappable; UpdateCompetition turns both on once the manager's flag reads
	/// true.
	/// </summary>
	void Awake ()
	{
		mySR.enabled = false;
		myCol.enabled = false;
	}

	void Start()
	{
		ww = OideGlobal.scW / 640;
		hh = OideGlobal.scH / 1136;

		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0.0f * ww, OideGlobal.yPos - (475 * ww), 1));
		Vector2 max = Camera.main.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		gameObject.transform.localScale = new Vector3(max.x * 200 / 640, max.x * 200 / 640, 1);

		CheckCompetition();
	}

	void Update()
	{
		if(OideGlobal.mode == 0)
		{
			// Parked objects sit at y = -100, so a y below -10 means the button is hidden and must
			// be brought back; bringing it back also re-runs the competition check.
			if(gameObject.transform.position.y < -10.0f)
			{
				gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0.0f * ww, OideGlobal.yPos - (475 * ww), 1));
				CheckCompetition();
			}
		}else
		{
			if(gameObject.transform.position.y > -10.0f)
			{
				gameObject.transform.position = new Vector3(0f, -100.0f, 0f);
			}
		}

		UpdateCompetition();
	}

	private void UpdateCompetition()
	{
		if(RankersManager.Instance != null)
		{
			// Acts only when the flag changes, so the renderer and collider are touched once per
			// change rather than every frame.
			if(competitionEnabled != RankersManager.Instance.mShowCompetition)
			{
				competitionEnabled = RankersManager.Instance.mShowCompetition;
				ButtonStateSet(competitionEnabled);
			}
		}else
		{
			// With no manager instance the button stays off, and this is applied on every frame
			// the instance is missing.
			ButtonStateSet(false);
		}
	}

	private void CheckCompetition()
	{
		if(RankersManager.Instance != null)
		{
			RankersManager.Instance.CheckCompetition();
		}
	}

	private void ButtonStateSet(bool enabled)
	{
		mySR.enabled = enabled;
		myCol.enabled = enabled;
	}

	void OnMouseUpAsButton()
	{
		if(OideGlobal.canPress && !OideGlobal.isShowDialog) {
			// 決定音
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			// Sets a 0.3-second cooldown in the shared canPressWait alongside clearing canPress.
			OideGlobal.canPressWait = 0.3f;
			isTap = true;

			if(RankersManager.Instance != null)
			{
				RankersManager.Instance.OpenCompetition();
			}
		}
	}

}
