/*
 * Runs the home screen: on start it plays the home music, hides the three overlay objects and sets
 * the shared OideGlobal flags that pick the mode and which buttons and character show. A return
 * from battle (isBattle == 1) switches to mode 3 with everything hidden; otherwise the present
 * list is requested from the server. OnComplete stores the reply and calls onPresent, which shows
 * one present per call. PresentBtnClose calls onPresent again after each close, so presents appear
 * one after another. Update unlocks input once the canPressWait countdown runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HomeMain : MonoBehaviour
{
	public Text GiftTitleText;
	public Text loginTitleText;
	public Text loginText;
	public Text presentText;
	
	public GameObject black_bg;
	public GameObject loginBonus;
	public GameObject presentGift;
	
	/// <summary>
	/// Index of the next present to show; it only ever grows, so each present is shown once per
	/// instance of this component.
	/// </summary>
	private int presentCount;
	
	private GetPresentParam getPresentParam;

    /// <summary>
    /// Set whenever a present is shown, so the notice page opens only once, after the last present
    /// is closed, and never when the list was empty.
    /// </summary>
    private bool isNoticeDialog = false;
	
	void Start ()
    {
		AudioManager.Instance.PlayBGM(EnumData.BGM.home, true);
		
		black_bg.SetActive(false);
		loginBonus.SetActive(false);
		presentGift.SetActive(false);


        // Input stays locked until Update has counted canPressWait below zero, which takes about
        // 12 frames at 60 fps for 0.2 s.
        OideGlobal.canPress = false;
        OideGlobal.canPressWait = 0.2f;

        OideGlobal.mode = 0;
        OideGlobal.isChangeMode = true;

        OideGlobal.isShowCCBtn = true;
        OideGlobal.isShowPlayBtn = true;
        OideGlobal.isShowVoiceBtn = true;
        OideGlobal.isShowAlbumBtn = true;
        OideGlobal.isShowBackBtn = false;

        OideGlobal.isShowCharacter = true;
        OideGlobal.isShowCCSet = false;

        // The battle path skips PresentCheck, so no presents or notice appear on this visit.
        if (OideGlobal.isBattle == 1) {
            OideGlobal.mode = 3;
            OideGlobal.isChangeMode = true;

            OideGlobal.isShowCharacter = false;
            OideGlobal.isShowCCBtn = false;
            OideGlobal.isShowAlbumBtn = false;
            OideGlobal.isShowPlayBtn = false;
            OideGlobal.isShowVoiceBtn = false;
            OideGlobal.isShowBackBtn = false;

            OideGlobal.canPressWait = 0.3f;
            OideGlobal.canPress = false;

            OideGlobal.isShowDialog = false;
        } else {
			
			PresentCheck();
		}

        // Cleared here so the next Start of this scene takes the present path unless a battle sets
        // the flag again.
        OideGlobal.isBattle = 0;
    }
	
    // Update is called once per frame
    void Update() {

        if (!OideGlobal.canPress && OideGlobal.canPressWait > 0) {
            OideGlobal.canPressWait -= Time.deltaTime;
            if (OideGlobal.canPressWait < 0) {
                OideGlobal.canPress = true;


            }
        }
    }

    void OnGUI() {
        
    }
	
	public void PresentCheck() {
        var param = new SendParam();

        // The reply is delivered to the method named by the string, so it must keep matching
        // OnComplete.
        SingletonBase<APIConnectManager>.Instance.Send(APINameData.PRESENT, param, this.gameObject, "OnComplete", false);

    }
	
	
	void OnComplete(string json)
    {
        //データ判定
        if (!string.IsNullOrEmpty(json)) {
            // An empty reply does nothing, leaving the overlays hidden as Start left them.
            getPresentParam = JsonUtility.FromJson<GetPresentParam>(json);

            if (getPresentParam.presents.Count > 0) {
				onPresent();
            }else {
				black_bg.SetActive(false);
				loginBonus.SetActive(false);
				presentGift.SetActive(false);
			}
		}
    }


    public void onPresent()
    {
		// The previous present's panel is cleared first, so at most one panel is visible after
		// each call.
		black_bg.SetActive(false);
		loginBonus.SetActive(false);
		presentGift.SetActive(false);
		
		if (presentCount >= getPresentParam.presents.Count) {
            if (isNoticeDialog) {
                //お知らせだ
                GoogleAnalyticsManager.SendLogScreenName("Home_Notice");
                SingletonBase<WebViewManager>.Instance.LoadURL(URLData.GetNoticeURL());
                isNoticeDialog = false;
            }
			
		}else {
            isNoticeDialog = true;
			
			Present present = getPresentParam.presents[presentCount];
			
			black_bg.SetActive(true);
			
			// A type other than "gift" or "login" shows only the dark background with no panel,
			// yet the index still advances.
			if (getPresentParam.presents[presentCount].type == "gift") {
				//贈り物情報表示
				presentGift.SetActive(true);
				GiftTitleText.text = present.comment;
            	presentText.text = present.name;
			}else if (getPresentParam.presents[presentCount].type == "login"){
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.loginBonus, 0);
				
				//ログインボーナス情報表示
				loginBonus.SetActive(true);
				loginTitleText.text =  present.comment;
				loginText.text = present.name;
			}
			
			presentCount++;
		}
    }

}
