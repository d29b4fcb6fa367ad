/*
 * Fills one row of the ranking list from its own object name. RankingContents names rows rank_N; N
 * becomes the rank text, and N minus 1 is the index into APIConnectManager.ranking for name, score
 * and character. Any failure blanks the name and score and falls back to character 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class RankingNodeController : MonoBehaviour
{
	public Sprite[] charaImg = new Sprite[6];
	void Start ()
	{
		Text rank = transform.FindChild ("Rank").GetComponent<Text> ();
		if (gameObject.name.Split ('_').Length > 1) {
			// For "rank_4" the rank text is "4".
			rank.text = gameObject.name.Split ('_') [1];
		} else {
			rank.text = string.Empty;
		}
		Text rankingname = transform.FindChild ("RankingName").GetComponent<Text> ();
		Text rankingscore = transform.FindChild ("RankingScore").GetComponent<Text> ();
		int charaNo = 0;
		Image ch = transform.FindChild ("RankingChara").GetComponent<Image> ();
		int rankIndex = 0;
		try {
			// "rank_4" gives index 3; a name with no number or an index out of range throws and
			// lands in the catch.
			rankIndex = int.Parse (gameObject.name.Split ('_') [1]) - 1;
			// Long names are cut to OideGlobal.maxNameLength characters.
			if (SingletonBase<APIConnectManager>.Instance.ranking [rankIndex].user_name.Length > OideGlobal.maxNameLength) {
				rankingname.text = SingletonBase<APIConnectManager>.Instance.ranking [rankIndex].user_name.Substring (0, OideGlobal.maxNameLength);
			} else {
				rankingname.text = SingletonBase<APIConnectManager>.Instance.ranking [rankIndex].user_name;
			}
			rankingscore.text = SingletonBase<APIConnectManager>.Instance.ranking [rankIndex].score.ToString ("N0");
			charaNo = SingletonBase<APIConnectManager>.Instance.ranking [rankIndex].chara_id;
		} catch (System.Exception) {
			rankingname.text = string.Empty;
			rankingscore.text = string.Empty;
			charaNo = 0;
		}
		// Set outside the try, so the chosen chara_id picks the image from charaImg.
		ch.sprite = charaImg [charaNo];
	}
}
