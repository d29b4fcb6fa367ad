/*
 * Toggles pausing of the puzzle from a button and handles retiring to the Home scene. Pausing sets
 * Time.timeScale to 0, swaps the button sprite, shows a dark overlay and records the state in
 * PuzzleParams.isPuzzlePause for other scripts to check. isPush latches on retire so later clicks
 * do nothing while the scene fades out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzlePauseAndResume : MonoBehaviour {

    

    public Image myImage;
    public Sprite pauseSprite;                  // pause
    public Sprite resemeSprite;                 // resume
    public GameObject pauseBlackObj;            // 一時停止時表示するゲームオブジェ

    private bool isPush;


    void Start () {

        pauseBlackObj.SetActive(false);
        myImage.sprite = pauseSprite;
        PuzzleParams.Instance.isPuzzlePause = false;

    }
    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// リタイアGUIボタン押した時
    /// </summary>
    public void OnClickRetire(){

        if(isPush)return;
        isPush = true;

        /// パズルタイムを止める
        PuzzleParams.Instance.isPuzzleTimeRunning = false;

        /// 機能 : 通常時に戻す
        Time.timeScale = 1.0f;

        // timeScale is global and survives scene loads, so it is restored first; retiring while
        // paused would otherwise carry 0 into Home.
        pauseBlackObj.SetActive(false);
        FadeSceneChanger.Instance.LoadScene("Home", true);//シーン移行
    }

    /// <summary>
    /// クリックした時
    /// </summary>
    public void OnClick(){
        if(isPush)return;
        // Pausing is refused outside play, while tiles are checked or falling, or after time is
        // over, so a pause never lands mid-resolution.
        if(!PuzzleParams.Instance.isPuzzlePlaying)return;           // パズル実行中以外なら
        if(PuzzleParams.Instance.isTileChecking)return;
        if(PuzzleParams.Instance.isPuzzleTimeOver)return;
        if(PuzzleParams.Instance.isFallingTile)return;



        //通常処理
        PuzzleParams.Instance.isPuzzlePause = ! PuzzleParams.Instance.isPuzzlePause;
        if(PuzzleParams.Instance.isPuzzlePause){        // ポーズ
            // Freezes Time.deltaTime-driven motion; the score and fever scripts also return early
            // on isPuzzlePause.
            Time.timeScale = 0.0f;
            myImage.sprite = resemeSprite;                      // アイコン変更
            pauseBlackObj.SetActive(true);						// ブラックスクリーンON
        }else{                                                  // 再開
            Time.timeScale = 1.0f;
            myImage.sprite = pauseSprite;                       // アイコン変更
            pauseBlackObj.SetActive(false);                     // ブラックスクリーンOFF
        }
    }	
}
