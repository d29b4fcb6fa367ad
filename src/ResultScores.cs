/*
 * Fills the result screen's score labels and plays a voice line that matches the outcome. Start
 * copies the battle result from APIConnectManager and formats the totals from GlobalParams with
 * N0, then calls ResultVoice. A level-up picks a milestone voice or the generic level-up voice.
 * Without a level-up, the band the total score falls in picks the voice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScores : MonoBehaviour {

	public Text getScoreText;
	public Text lvBonusText;
	public Text itemBonusText;
	public Text expText;

	public Text todayHiScoreText;
	public Text weeklyHiScoreText;
	public Text myBestHiScoreText;

	BattleResult localBattleResult;

	// Use this for initialization
	void Start () {
		GoogleAnalyticsManager.SendLogScreenName("Result"); //AV_Homeと同義だからスクリーン名は"Result"にしてある。

		// Every high-score label below reads from this copy, so the API must have filled
		// battleResult before this scene starts.
		localBattleResult = APIConnectManager.Instance.battleResult;

		// N0 groups digits and drops decimals, so 1234567 shows as 1,234,567 in an English
		// culture.
		getScoreText.text = GlobalParams.Instance.getTotalScore.ToString("N0");
		lvBonusText.text = GlobalParams.Instance.LvBonusScore().ToString("N0");
		itemBonusText.text = GlobalParams.Instance.ItemBonusScore().ToString("N0");
		expText.text = GlobalParams.Instance.getTotalExp.ToString("N0");
		todayHiScoreText.text = localBattleResult.score_today.ToString("N0");
		weeklyHiScoreText.text = localBattleResult.score_week.ToString("N0");
		myBestHiScoreText.text = localBattleResult.score_all.ToString("N0");
		
		ResultVoice();
	}

	void ResultVoice()
	{
		// A level-up takes priority over the score band: a level-up to level 7 plays the generic
		// lvUp line even with a high score.
		if(localBattleResult.is_level_up > 0)
		{
			int level = localBattleResult.level;

			// Only levels 5, 10, 20, 30, 40 and 50 have their own line; every other level gets the
			// generic one.
			if(level == 5)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv5);//reward7
			}
			else if(level == 10)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv10);//reward8
			}
			else if(level == 20)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv20);//reward9
			}
			else if(level == 30)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv30);//reward10
			}
			else if(level == 40)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv40);//reward11
			}
			else if(level == 50)
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_lv50);//reward12
			}
			else
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.lvUp);//リザルトパターン
			}
		}
		else
		{
			// Bands are half-open, lower bound included: 50000 plays vAchieve_p5, 49999 plays vAchieve_p0.
			int score = GlobalParams.Instance.getTotalScore;
			//element = Scoretype[]{0万, 5万, 10万, 30万, 50万, 100万, 200万, 300万, 500万, 700万, 1000万, 1000万over}
			if(0 <= score && score < 50000)//0万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p0);//result0万スコア
			}
			else if(50000 <= score && score < 100000)//5万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p5);//result5万スコア
			}
			else if(100000 <= score && score < 300000)//10万
			{
				// For example, 250000 falls in the 100000 to 299999 band and plays this line.
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p10);//result10万スコア
			}
			else if(300000 <= score && score < 500000)//30万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p30);//result30万スコア
			}
			else if(500000 <= score && score < 1000000)//50万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p50);//result50万スコア
			}
			else if(1000000 <= score && score < 2000000)//100万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p100);//result100万スコア
			}
			else if(2000000 <= score && score < 3000000)//200万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p200);//result200万スコア
			}
			else if(3000000 <= score && score < 5000000)//300万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p300);//result300万スコア
			}
			else if(5000000 <= score && score < 7000000)//500万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p500);//result500万スコア
			}
			else if(7000000 <= score && score < 10000000)//700万
			{
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p700);//result700万スコア
			}
			else//1000万over
			{
				// Catches 10000000 and above, and also any negative total, because a negative
				// score fails every range above.
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Achieve.vAchieve_p1000);//result1000万超スコア
			}

		}
	}


}
