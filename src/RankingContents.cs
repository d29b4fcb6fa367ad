/*
 * Builds the scrollable ranking list. It sizes the content to the number of entries and creates
 * one row from the rankingNode prefab for each entry from the fourth up to the hundredth. Each row
 * is named rank_N, which RankingNodeController parses to find its data.
 */
using UnityEngine;
/// <summary>
/// ランキング表示用クラス
/// </summary>
public class RankingContents : MonoBehaviour
{
	public GameObject rankingNode;
	private GameObject[] ranking = new GameObject[101];
	private void Start ()
	{
		try {
			if (SingletonBase<APIConnectManager>.Instance.ranking != null) {
				RectTransform rt = gameObject.GetComponent<RectTransform> ();
				// Each row is 1.5 units tall, so 50 entries give a content height of 75.
				rt.sizeDelta = new Vector2 (0f, SingletonBase<APIConnectManager>.Instance.ranking.Count * 1.5f);
				// Starts at index 3, so the first three entries get no row here; rows stop at
				// index 99 even when more entries exist.
				for (int n = 3; n < 100; n++) {
					if (n < SingletonBase<APIConnectManager>.Instance.ranking.Count) {
						ranking [n] = GameObject.Instantiate (rankingNode);
						ranking [n].transform.SetParent (gameObject.transform, false);
						RectTransform nodeRect = ranking [n].GetComponent<RectTransform> ();
						nodeRect.localScale = new Vector3 (1f, 1f, 1f);
						// Row n is centred half a row below its top edge: n 3 gives y -5.25.
						nodeRect.anchoredPosition = new Vector2 (0f, -1.5f * (n + 1) + 0.75f);
						ranking [n].name = "rank_" + (n + 1).ToString ();
					}
				}
			}
		} catch (System.Exception) {
			Debug.Log ("APIConnectManagerの取得に失敗！！");
		}
	}
	private void Update ()
	{
	}
}
