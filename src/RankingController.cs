/*
 * Shows the ranking panel in mode 0 and moves it far off-screen in any other mode. A y below -50
 * marks it as hidden, so the anchored position changes only when the mode calls for it.
 */
using UnityEngine;
public class RankingController : MonoBehaviour
{
	RectTransform rt;
	private void Start ()
	{
		rt = this.GetComponent<RectTransform> ();
	}
	private void Update ()
	{
		if (OideGlobal.mode == 0) {
			if (rt.anchoredPosition.y < -50f) {
				Show ();
			}
		} else {
			if (rt.anchoredPosition.y > -50f) {
				Hide ();
			}
		}
	}
	private void Show ()
	{
		rt.anchoredPosition = new Vector2 (-0.44f, -10.59f);
	}
	private void Hide ()
	{
		rt.anchoredPosition = new Vector2 (-1000f, -1000f);
	}
}
