using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Home screen controller. It shows each pending present or login bonus one at a time. After the
/// last one, it opens the notice page, but only if at least one item was shown.
/// </summary>
public class HomeMain : MonoBehaviour
{
	public Text GiftTitleText;
	public Text loginTitleText;
	public Text loginText;
	public Text presentText;
	
	public GameObject black_bg;
	public GameObject loginBonus;
	public GameObject presentGift;
	
	private int presentCount;
	
	private GetPresentParam getPresentParam;

    private bool isNoticeDialog = false;
	
	void Start ()
    {
		AudioManager.Instance.PlayBGM(2, true);
		
		black_bg.SetActive(false);
		loginBonus.SetActive(false);
		presentGift.SetActive(false);


        // Input is locked for 0.2 seconds. Update counts canPressWait down and re-enables canPress
        // once it drops below zero.
        DradetoGlobal.canPress = false;
        DradetoGlobal.canPressWait = 0.2f;

        DradetoGlobal.mode = 0;
        DradetoGlobal.isChangeMode = true;

        DradetoGlobal.isShowCCBtn = true;
        DradetoGlobal.isShowPlayBtn = true;
        DradetoGlobal.isShowVoiceBtn = true;
        DradetoGlobal.isShowAlbumBtn = true;
        DradetoGlobal.isShowBackBtn = false;

        DradetoGlobal.isShowCharacter = true;
        DradetoGlobal.isShowCCSet = false;

        // Returning from battle (isBattle == 1) switches to mode 3, hides the character and home
        // buttons, and skips the present check. isBattle is reset to 0 after either branch, so the
        // next plain entry does the check.
        if (DradetoGlobal.isBattle == 1) {
            DradetoGlobal.mode = 3;
            DradetoGlobal.isChangeMode = true;

            DradetoGlobal.isShowCharacter = false;
            DradetoGlobal.isShowCCBtn = false;
            DradetoGlobal.isShowAlbumBtn = false;
            DradetoGlobal.isShowPlayBtn = false;
            DradetoGlobal.isShowVoiceBtn = false;
            DradetoGlobal.isShowBackBtn = false;

            DradetoGlobal.canPressWait = 0.3f;
            DradetoGlobal.canPress = false;

            DradetoGlobal.isShowDialog = false;
        } else {
			
			PresentCheck();
		}

        DradetoGlobal.isBattle = 0;
    }
	
    // Update is called once per frame
    void Update() {

        if (!DradetoGlobal.canPress && DradetoGlobal.canPressWait > 0) {
            DradetoGlobal.canPressWait -= Time.deltaTime;
            if (DradetoGlobal.canPressWait < 0) {
                DradetoGlobal.canPress = true;


            }
        }
    }

    void OnGUI() {
        
    }
	
	public void PresentCheck() {
        var status = new SendParam();

        // OnComplete is passed by name as a string, so renaming that method must be matched here.
        SingletonBase<APIConnectManager>.Instance.Send("/api/present", status, this.gameObject, "OnComplete", false);

    }
	
	
	void OnComplete(string json)
    {
        //データ判定
        if (!string.IsNullOrEmpty(json)) {
            getPresentParam = JsonUtility.FromJson<GetPresentParam>(json);

            int error = int.Parse(getPresentParam.error.ToString());

            // An empty list hides every panel and opens no notice page, because isNoticeDialog is
            // still false.
            if (getPresentParam.presents.Count > 0) {
				onPresent();
            }else {
				black_bg.SetActive(false);
				loginBonus.SetActive(false);
				presentGift.SetActive(false);
			}
		}
    }


    /// <summary>
    /// Called first from OnComplete and then from the close button after each panel. Each call
    /// hides all panels, shows presents[presentCount] and advances the index. Past the end, the
    /// notice page opens once, since the flag is cleared after loading it.
    /// </summary>
    public void onPresent()
    {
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
			// and the index still advances.
			if (getPresentParam.presents[presentCount].type == "gift") {
				//贈り物情報表示
				presentGift.SetActive(true);
				GiftTitleText.text = present.comment;
            	presentText.text = present.name;
			}else if (getPresentParam.presents[presentCount].type == "login"){
				AudioManager.Instance.PlayVoice(3, 0);
				
				//ログインボーナス情報表示
				loginBonus.SetActive(true);
				loginTitleText.text =  present.comment;
				loginText.text = present.name;
			}
			
			presentCount++;
		}
    }

}
