/*
 * Sizes the terms panel from the screen width and parks it far below view until
 * OideGlobal.isShowKiyaku is set. Example: on a 640-wide screen it is 560x500 and shown at y -20.
 */
using UnityEngine;

public class KiyakuPanel : MonoBehaviour
{
	private RectTransform rt;
	private float ww;
	
	// Use this for initialization
	void Start ()
	{
		ww = OideGlobal.scW / 640f;
		rt = this.gameObject.GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(OideGlobal.scW - (80 * ww), OideGlobal.scW - (140 * ww));
		rt.anchoredPosition = new Vector2(0, -9999);
	}

	// Update is called once per frame
	void Update ()
	{
		if (OideGlobal.isShowKiyaku) {
			if (rt.anchoredPosition.y < -1000) {
				this.Show();
			}
		}
	}

	void Show ()
	{
		rt.anchoredPosition = new Vector2(0, -20 * ww);
	}
}
