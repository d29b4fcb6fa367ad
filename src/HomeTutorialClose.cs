/*
 * Closes the tutorial: clears isTutorial so HomeTutorial parks itself, and resets the page to 0
 * with a flagged change so the first sprite is back for next time.
 */
using UnityEngine;

public class HomeTutorialClose : MonoBehaviour
{
	private float wait = 0.0f;

	// Update is called once per frame
	void Update()
	{
		if(wait >= 0.0f)
		{
			wait -= Time.deltaTime;
		}
	}

	void OnMouseUpAsButton()
	{
		if(wait < 0.0f)
		{
			wait = OideGlobal.btnWaitMax;
			OideGlobal.isTutorial = false;
			OideGlobal.tutorialPageNo = 0;
			OideGlobal.isChangeTutorial = true;
		}
	}
}
