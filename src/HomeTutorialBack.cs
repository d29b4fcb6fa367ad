/*
 * Back button for the tutorial: shown at local (-1.9, -3) past the first page and parked at local
 * y = 2000 on page 0. A tap moves back one page and flags the change for HomeTutorial, with taps
 * spaced by OideGlobal.btnWaitMax seconds.
 */
using UnityEngine;

public class HomeTutorialBack : MonoBehaviour
{
	private float ww;
	private float hh;
	private float wait = 0.0f;

	// Update is called once per frame
	void Update()
	{
		// Counts down only while not negative, so wait settles just below zero; starting at 0, it
		// allows taps from the first frame after it ticks.
		if(wait >= 0.0f)
		{
			wait -= Time.deltaTime;
		}

		if(OideGlobal.tutorialPageNo > 0)
		{
			if(gameObject.transform.localPosition.y > 1000.0f)
			{
				gameObject.transform.localPosition = new Vector3(-1.9f, -3f, 0);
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
		if(wait < 0.0f)
		{
			OideGlobal.isChangeTutorial = true;
			wait = OideGlobal.btnWaitMax;
			OideGlobal.tutorialPageNo --;
		}
	}
}
