/*
 * Keeps a row of heart buttons and a recovery-time label in step with the stamina values in
 * OideGlobal. Each frame it polls them and redraws only when they differ from the cached
 * curStamina or curText.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeHearts : MonoBehaviour {
	public Text lifeHealTimeText;
	public Text healAtText;
	public Button[] lifeHeartArray;
	string curText = string.Empty;
	int curStamina = -1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(curStamina != OideGlobal.stamina)
		{
			SetUpLife();
		}

		if(curText != OideGlobal.staminaTime)
		{
			SetUpLifeText();
		}
	}

	void SetUpLifeText()
	{
		curText = OideGlobal.staminaTime;
		lifeHealTimeText.text = curText;
	}

	void SetUpLife()
	{
		curStamina = OideGlobal.stamina;
		for (int i = 0; i < lifeHeartArray.Length; i++) 
		{
			// Button i is interactable when i < stamina; with stamina 3, buttons 0 to 2 are on and
			// the rest are off.
			if(i <= OideGlobal.stamina - 1)
			{
				lifeHeartArray[i].interactable = true;
			}
			else
			{
				lifeHeartArray[i].interactable = false;
			}		
		}
		if(curStamina >= 5)
		{
			healAtText.enabled = false;
		}
		else
		{
			healAtText.enabled = true;
		}
	}
}
