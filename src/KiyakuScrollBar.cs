/*
 * Fits the scroll bar to the terms panel: 20 units wide times width/640, as tall as the panel,
 * inset 10 units from its edge.
 */
using UnityEngine;

public class KiyakuScrollBar : MonoBehaviour
{
	
	private float ww;
	
	// Use this for initialization
	void Start ()
	{
		ww = OideGlobal.scW / 640f;
		RectTransform rt = this.gameObject.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(20 * ww, OideGlobal.scW - (140 * ww));
		rt.anchoredPosition = new Vector2(-10 * ww,0);
	}
}
