/*
 * Builds the reward display one gacha draw at a time. GachaOK supplies the parsed reply through
 * SetGGP, which resets the index, and the loaded sprites through SetRewardSpriteDict, then calls
 * MakeReward. GachaNext calls SetNext, MakeReward and ShowRewards for each later draw. MakeReward
 * fills six slots from the current draw, and ShowRewards reveals the panel with Close on the last
 * draw and Next before it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GachaRewardCreate : MonoBehaviour {

	private GetGachaParam ggp;
	/// <summary>
	/// Index of the draw being shown, 0 for the first.
	/// </summary>
	private int gachaNum;
	private Dictionary<string, Sprite> rewardSpriteDict;

	public GameObject gachaRewardsObj;
	public GameObject voiceReward;
	public GameObject voiceRewardComplete;
	public GameObject albumReward;
	public GameObject albumRewardComplete;
	public GameObject itemReward;
	public GameObject expReward;
	public GameObject bonusItemReward_1;
	public GameObject bonusItemReward_2;
	public GameObject closeButton;
	public GameObject nextButton;

	void Start () {
		gachaRewardsObj.SetActive(false);
		closeButton.SetActive(false);
		nextButton.SetActive(false);
	}
	
	public void SetGGP(GetGachaParam getGachaParam){
		ggp = getGachaParam;
		gachaNum = 0;
	}

	public void SetRewardSpriteDict(Dictionary<string, Sprite> spriteDict){
		rewardSpriteDict = spriteDict;
	}

	public void SetNext(){
		Debug.Log("SetNext");
		gachaNum++;
	}

	//見せるリワードを作成
	public void MakeReward(bool isFirst = false){
		Debug.Log("MakeReward");
		Rewards rw;
		// An index past the last draw returns without touching the slots, so the previous draw
		// stays on screen.
		if(gachaNum < ggp.reward.Count){
			rw = ggp.reward[gachaNum];
		}else{
			return;
		}

		//ボイス欄
		if(rw.reward1.type == "voice"){
			voiceReward.SetActive(true);
			voiceRewardComplete.SetActive(false);
			GachaVoice GV = voiceReward.GetComponent<GachaVoice>();
			// chara_id is 1-based, while GachaVoice indexes its sprites from 0.
			GV.Init(rw.reward1.chara_id - 1, rw.reward1.voice_id);
		}else{
			voiceReward.SetActive(false);
			voiceRewardComplete.SetActive(true);
		}

		//アルバム欄
		if(rw.reward2.type == "album"){
			albumReward.SetActive(true);
			albumRewardComplete.SetActive(false);
			Debug.Log(rw.reward2.filename);
			GachaAlbum GA = albumReward.GetComponent<GachaAlbum>();
			// A filename missing from the loaded sprites leaves the album image blank instead of
			// throwing.
			if(rewardSpriteDict.ContainsKey(rw.reward2.filename)){
				GA.partsImage.sprite = rewardSpriteDict[rw.reward2.filename];
			}else{
				GA.partsImage.sprite = null;
			}
		}else{
			albumReward.SetActive(false);
			albumRewardComplete.SetActive(true);
		}

		//アイテム欄
		GachaItem GI = itemReward.GetComponent<GachaItem>();
		GI.Init(rw.reward3.item_id - 1, rw.reward3.type);

		//経験値
		GachaExp GE = expReward.GetComponent<GachaExp>();
		GE.Init(rw.reward4.exp);

		//特殊アイテム欄１
		if(rw.reward5.type.IndexOf("item") > -1){
			bonusItemReward_1.SetActive(true);
			GachaItem GI2 = bonusItemReward_1.GetComponent<GachaItem>();
			GI2.Init(rw.reward5.item_id - 1, rw.reward5.type);
		}else{
			bonusItemReward_1.SetActive(false);
		}

		//特殊アイテム欄２
		if(rw.reward6.type.IndexOf("item") > -1){
			bonusItemReward_2.SetActive(true);
			GachaItem GI3 = bonusItemReward_2.GetComponent<GachaItem>();
			GI3.Init(rw.reward6.item_id - 1, rw.reward6.type);
		}else{
			bonusItemReward_2.SetActive(false);
		}

		// isFirst fills the slots but keeps the panel and both buttons hidden.
		if(isFirst){
			HideRewards();
		}
	}

	public void ShowRewards(){
		Debug.Log("ShowRewards");
		gachaRewardsObj.SetActive(true);
		// With 10 draws, gachaNum 9 reaches Count - 1 = 9 and shows Close; indices 0 through 8
		// show Next.
		if(gachaNum >= ggp.reward.Count - 1){
			closeButton.SetActive(true);
			nextButton.SetActive(false);
		}else{
			closeButton.SetActive(false);
			nextButton.SetActive(true);
		}
		// The opening sound plays only for the first draw, while the gacha BGM is restarted on
		// every show.
		if(gachaNum == 0){
				AudioManager.Instance.PlaySE(EnumData.SE.gacha_open);
		}
			AudioManager.Instance.PlayBGM(EnumData.BGM.gacha, true);
	}

	public void HideRewards(){
		gachaRewardsObj.SetActive(false);
		closeButton.SetActive(false);
		nextButton.SetActive(false);
	}
}
