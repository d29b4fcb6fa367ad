/*
 * Next button during the reward movie. After locking input for 0.5 s, it advances the parent
 * GachaRewardCreate to the next draw, rebuilds the slots and shows them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaNext : MonoBehaviour {

	private float wait = -1f;

	public void OnClick(){
		if(OideGlobal.canPress && GachaDialogCon.isPlayMovie){
			wait = 0.5f;
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			GachaRewardCreate grc = gameObject.GetComponentInParent<GachaRewardCreate>();
			grc.SetNext();
			grc.MakeReward();
			grc.ShowRewards();
		}
	}
}
