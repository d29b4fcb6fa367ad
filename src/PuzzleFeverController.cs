/*
 * Runs the puzzle's fever mode: a gauge fills as the count in PuzzleParams rises, FeverStartCheck
 * starts fever once that count reaches its maximum, and the same gauge then drains over
 * feverTimeMax seconds before the normal state returns. Shared state lives in the PuzzleParams
 * singleton (isFeverTime, curFeverCount, curFeverTime), while the private feverGaugeUpdateFlag
 * tells a running fever apart from one whose time has run out. Each frame Update first ends a
 * finished fever, then drains the time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleFeverController : MonoBehaviour
{
    public Image feverGaugeBar;
    public FeverEffect feverEffect;

    public SpriteRenderer feverBlack;

    public SpriteRenderer panelAreaBG;
    public Sprite normalPanleArea;
    public Sprite feverPanleArea;

    Vector3 defaultScale;
    /// <summary>
    /// Fraction of fever time left, 0 to 1, written to the gauge fill.
    /// </summary>
    float curScaleX;
    /// <summary>
    /// True from fever start until the fever time reaches zero; isFeverTime true with this false
    /// means the fever is over.
    /// </summary>
    bool feverGaugeUpdateFlag;

    /// <summary>
    /// Awake.
    /// </summary>
    void Awake(){
        feverGaugeBar.fillAmount = 0;
    }

    void Start(){

        /// 背景起動スプライトセット
        panelAreaBG.sprite = normalPanleArea;

        /// 背景を暗くしてるやつ
        feverBlack.enabled = false;
    }

    /// <summary>
    /// Update.
    /// </summary>
    void Update(){

        // The end check runs before the drain, so when the time runs out in FeverTimeUpdate the
        // fever actually ends on the following frame.
        FeverEndCheck();

        FeverTimeUpdate();          // フィーバー中の処理
    }

    /// <summary>
    /// アイテムの使用.
    /// フィーバーできるように数値をmaxにする
    /// </summary>
    public void  ItemUse(){
        // Fills the gauge only; the fever still waits for a FeverStartCheck call.
        PuzzleParams.Instance.curFeverCount = PuzzleParams.Instance.feverCountMax;
        feverGaugeBar.fillAmount = (float)PuzzleParams.Instance.curFeverCount / (float)PuzzleParams.Instance.feverCountMax;
    }

    /// <summary>
    /// フィーバー発動チェック.
    /// 発動したかどうか<return>を返す
    /// </summary>
    public bool FeverStartCheck(){
        bool check = false;

        // Example: with feverCountMax 100, a count of 100 starts fever; FeverTimeStart zeroes the
        // count, so an immediate second call returns false.
        if(PuzzleParams.Instance.curFeverCount >= PuzzleParams.Instance.feverCountMax){
            FeverTimeStart();
            check = true;
        }

        return check;
    }

    /// <summary>
    /// Fevers the end check.
    /// フィーバー終了のチェック
    /// </summary>
    public bool FeverEndCheck(){
        bool check = false;

        if(PuzzleParams.Instance.isFeverTime && !feverGaugeUpdateFlag){
            FeverTimeEnd();
            check = true;
        }
        return check;
    }

    /// <summary>
    /// 消去数の加算.
    /// </summary>
    /// <param name="deleteNum">Delete number.</param>
    public void AddFeverCount(int deleteNum){
        // During fever the gauge shows remaining time, so cleared tiles must not add to it.
        if(PuzzleParams.Instance.isFeverTime) return;

        PuzzleParams.Instance.curFeverCount += deleteNum;
        // Clamped, e.g. a count of 97 plus 5 becomes 100, not 102.
        if(PuzzleParams.Instance.curFeverCount > PuzzleParams.Instance.feverCountMax){
            PuzzleParams.Instance.curFeverCount = PuzzleParams.Instance.feverCountMax;
        }

        // The float casts avoid integer division, which would give 0 for every count below the
        // max.
        feverGaugeBar.fillAmount = (float)PuzzleParams.Instance.curFeverCount / (float)PuzzleParams.Instance.feverCountMax;  // ゲージ更新
    }

    /// <summary>
    /// Fevers the time update.
    /// </summary>
    void FeverTimeUpdate(){
        if(!PuzzleParams.Instance.isFeverTime)return;       // フィーバー中じゃないなら

        if(PuzzleParams.Instance.isPuzzlePause)return;      // 一時停止中なら

        if(!feverGaugeUpdateFlag)return;                    // フラグが立ってないなら

        if(PuzzleParams.Instance.curFeverTime > 0){
            PuzzleParams.Instance.curFeverTime -= Time.deltaTime;

            // Example: feverTimeMax 7 with 3.5 s left gives 0.5; the last subtraction can push the
            // time below 0, hence the clamp.
            curScaleX = PuzzleParams.Instance.curFeverTime / PuzzleParams.Instance.feverTimeMax;
            if(curScaleX <= 0)curScaleX = 0;

            feverGaugeBar.fillAmount = curScaleX;
        }else{
            // Clearing the flag lets FeverEndCheck end the fever on the next Update.
            feverGaugeUpdateFlag = false;
            curScaleX = 0;
            feverGaugeBar.fillAmount = curScaleX;
        }
    }

    //=========================================================
    #region フィーバー処理

    /// <summary>
    /// Fevers the time start.
    /// </summary>
    void FeverTimeStart(){
        panelAreaBG.sprite = feverPanleArea;       // フィーバー用パネルエリアBG

        feverEffect.FeverEffectStart();             // フィーバーのエフェクト始動
        feverBlack.enabled = true;                  // 背景真っ黒

        AudioManager.Instance.PlayBGM(EnumData.BGM.fever, false);    // フィーバー中の音楽再生

        // フィーバー音声出力 //
        if(Random.Range(0, 2) == 0){
            // Random.Range with int bounds excludes the upper one, so each voice line plays about
            // half the time.
            AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.feverStart, GlobalParams.Instance.mainCharacterID);
        }else{
            AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.feverMax, GlobalParams.Instance.mainCharacterID);
        }

        // Params操作
        PuzzleParams.Instance.isFeverTime = true;
        // Zeroed so the gauge starts empty again after the fever.
        PuzzleParams.Instance.curFeverCount = 0;
        PuzzleParams.Instance.curFeverTime = PuzzleParams.Instance.feverTimeMax;
        // Without this flag FeverEndCheck would end the fever on the very next frame.
        feverGaugeUpdateFlag = true;
    }

    /// <summary>
    /// Fevers the time end.
    /// </summary>
    void FeverTimeEnd(){
        panelAreaBG.sprite = normalPanleArea;           // 通常のパネルエリアBGに
        feverEffect.FeverEffectStop();                  // エフェクト終了
        AudioManager.Instance.PlayBGM(EnumData.BGM.game, false);        // 冒頭BGM再生

        // Params操作
        PuzzleParams.Instance.isFeverTime = false;
        PuzzleParams.Instance.curFeverCount = 0;
        // The gauge fill was already set to 0 when the time ran out, so it is not touched here.
        PuzzleParams.Instance.curFeverTime = 0;
        feverBlack.enabled = false;
        feverGaugeUpdateFlag = false;
    }
    #endregion
    //=========================================================

}
