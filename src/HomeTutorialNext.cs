/*
 * Next button for the tutorial: shown at local (1.9, -3) while tutorialPageNo is below 3, making
 * page 3 the last, and parked at local y = 2000 there. A tap advances one page and flags the
 * change, with taps spaced by OideGlobal.btnWaitMax seconds.
 */
using UnityEngine;

public class HomeTutorialNext : MonoBehaviour
{
	private float ww;
	private float hh;
	private float wait = 0.0f;

	// Update is called once per frame
	void Update()
	{
		if(wait >= 0.0f)
		{
			wait -= Time.deltaTime;
		}

		if(OideGlobal.tutorialPageNo < 3)
		{
			if(gameObject.transform.localPosition.y > 1000.0f)
			{
				gameObject.transform.localPosition = new Vector3(1.9f, -3f, 0);
			}
		}else
		{
			if(gameObject.transform.localPosition.y < 1000.0f)
			{
				gameObject.transform.localPosition = new Vector3(0f, 2000f, 0f);
			}
		}
	}

	void OnMouseUpAsButton()
	{
		// wait starts at 0 and goes below zero after the first frame's countdown, so the first tap
		// needs no extra delay.
		if(wait < 0.0f)
		{
			OideGlobal.isChangeTutorial = true;
			wait = OideGlobal.btnWaitMax;
			OideGlobal.tutorialPageNo ++;
		}
	}
}
