/*
 * Shows OideGlobal.score_week, formatted once at Start, and moves between a parked anchored y of
 * -100 and a fixed spot while mode is 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class ResultScoreWeek : MonoBehaviour {
	
	private float hh;
	private float ww;
	private Text scoreText;
	private RectTransform rt;
	
	// Use this for initialization
	void Start () {
		scoreText = gameObject.GetComponent<Text>();
		scoreText.text = OideGlobal.score_week.ToString("N0");
		rt = gameObject.GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector3 (0, -100, 0);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Shown while mode is 3 and hidden in any other mode; -50 lies between the two y values,
		// so the position is set once per change.
		if (OideGlobal.mode == 3) {
			if (rt.anchoredPosition.y < -50) {
				Show ();
			}
		} else {
			if (rt.anchoredPosition.y > -50) {
				Hide ();
			}
		}
	}
	
	void Show(){
		rt.anchoredPosition = new Vector3 (-1.34f, -14.4f, 0);
		
	}
	
	void Hide(){
		rt.anchoredPosition = new Vector3 (0, -100, 0);
		
	}
}
