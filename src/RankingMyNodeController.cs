/*
 * Fills the player's own ranking row once at start from APIConnectManager.player, then shows it in
 * mode 0 and moves it off-screen in other modes. A user_name of "none" leaves the rank, name and
 * score blank and shows the first character image.
 */
using UnityEngine;
using UnityEngine.UI;
public class RankingMyNodeController : MonoBehaviour
{
	public Sprite[] charaImg = new Sprite[6];
	RectTransform rt;
	void Start ()
	{
		rt = this.GetComponent<RectTransform> ();
		Text rank = transform.FindChild ("Rank").GetComponent<Text> ();
		Text rankingname = transform.FindChild ("RankingName").GetComponent<Text> ();
		Text rankingscore = transform.FindChild ("RankingScore").GetComponent<Text> ();
		Image ch = transform.FindChild ("RankingChara").GetComponent<Image> ();
		if (OideGlobal.user_name != "none") {
			rank.text = SingletonBase<APIConnectManager>.Instance.player.rank.ToString ();
			// Names longer than OideGlobal.maxNameLength are cut to that many characters.
			if (OideGlobal.user_name.Length > OideGlobal.maxNameLength) {
				rankingname.text = OideGlobal.user_name.Substring (0, OideGlobal.maxNameLength);
			} else {
				rankingname.text = OideGlobal.user_name;
			}
			// The N0 format adds group separators with no decimals, e.g. 12345 becomes "12,345"
			// under an English culture.
			rankingscore.text = SingletonBase<APIConnectManager>.Instance.player.score.ToString ("N0");
			int charaNo = 0;
			try {
				charaNo = SingletonBase<APIConnectManager>.Instance.player.chara_id;
			} catch (System.Exception) {
				charaNo = 0;
			}
			ch.sprite = charaImg [charaNo];
		} else {
			rank.text = string.Empty;
			rankingname.text = string.Empty;
			rankingscore.text = string.Empty;
			ch.sprite = charaImg [0];
		}
	}
	private void Update ()
	{
		if (OideGlobal.mode == 0) {
			// Treats a y below -50 as hidden, matching the -1000 used by Hide.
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
		rt.anchoredPosition = new Vector2 (-0.44f, -3.8f);
	}
	private void Hide ()
	{
		rt.anchoredPosition = new Vector2 (-1000f, -1000f);
	}
}
