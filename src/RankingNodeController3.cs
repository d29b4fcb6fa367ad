/*
 * Fills the third-place row from ranking entry 2: the name cut to OideGlobal.maxNameLength, the
 * score with group separators, and the character image from chara_id. With fewer than three
 * entries, or on any exception, the name and score are blanked and character image 0 is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class RankingNodeController3 : MonoBehaviour
{
	public Sprite[] charaImg = new Sprite[6];
	void Start ()
	{
		Text rankingname = transform.FindChild ("RankingName").GetComponent<Text> ();
		Text rankingscore = transform.FindChild ("RankingScore").GetComponent<Text> ();
		int charaNo = 0;
		Image ch = transform.FindChild ("RankingChara").GetComponent<Image> ();
		try {
			// Count above 2 ensures that index 2 exists; with two entries this row stays blank.
			if (SingletonBase<APIConnectManager>.Instance.ranking.Count > 2) {
				if (SingletonBase<APIConnectManager>.Instance.ranking [2].user_name.Length > OideGlobal.maxNameLength) {
					rankingname.text = SingletonBase<APIConnectManager>.Instance.ranking [2].user_name.Substring (0, OideGlobal.maxNameLength);
				} else {
					rankingname.text = SingletonBase<APIConnectManager>.Instance.ranking [2].user_name;
				}
				rankingscore.text = SingletonBase<APIConnectManager>.Instance.ranking [2].score.ToString ("N0");
				charaNo = SingletonBase<APIConnectManager>.Instance.ranking [2].chara_id;
				ch.sprite = charaImg [charaNo];
			} else {
				rankingname.text = string.Empty;
				rankingscore.text = string.Empty;
				ch.sprite = charaImg [0];
			}
		} catch (System.Exception) {
			rankingname.text = string.Empty;
			rankingscore.text = string.Empty;
			ch.sprite = charaImg [0];
		}
	}
}
