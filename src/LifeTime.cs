using UnityEngine;
using UnityEngine.UI;

public class LifeTime : MonoBehaviour {
	
	private float hh;
	private float ww;
	private string txt;
	private Text staminaText;
	
	
	private RectTransform rt;
	
	void Start () {
		
		txt = OideGlobal.staminaTime;
		staminaText = gameObject.GetComponent<Text>();
		staminaText.text = txt;
		
		rt = gameObject.GetComponent<RectTransform>();
		
	}
	
	void Update () {
		
		// The text is written only when the time changes.
		if(txt != OideGlobal.staminaTime)
		{
		txt = OideGlobal.staminaTime;
		staminaText.text = OideGlobal.staminaTime;
		}
		
		
		
		// In mode 2 the timer text drops to y = -100; the -50 test makes each move happen once per
		// mode change.
		if(OideGlobal.mode == 2)
		{
			if(rt.anchoredPosition.y > -50)
			{
				Hide();
			}
		}else{
			if(rt.anchoredPosition.y < -50)
			{
				Show();
			}
		}
	}
	
	private void Show()
	{
		rt.anchoredPosition = new Vector3(0, 0, 0);
	}
	private void Hide()
	{
		rt.anchoredPosition = new Vector3(0, -100, 0);
	}
}
