using UnityEngine;

public class PuzzleScoreDisplay : MonoBehaviour {

    /// <summary>
    /// メインナンバー
    /// </summary>
    public SpriteNumber mySN;
    /// <summary>
    /// 画面に表示する用のスコア
    /// </summary>
    public int displayScore;
    /// <summary>
    /// 画面に表示する用のスコアとパラムスコアの間数
    /// </summary>
    private int differenceScore;

    /// <summary>
    /// スコアの加算のスピード（余韻）
    /// 数値が大きいほど勢いがつく
    /// </summary>
    public float countSpeed = 3.0f;

    private int tempCombo;
    private bool isInit;


    // Use this for initialization
    void Start () {
        Init ();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init(){
        ScoreReset ();
        isInit = true;
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update () {

        if(!isInit)return;  // 未初期化なら
        if(PuzzleParams.Instance.isPuzzlePause)return;          // 一時停止中なら

        if(displayScore != PuzzleParams.Instance.curScore){
            // 加算スコア
            int leftScore = Mathf.FloorToInt(differenceScore * countSpeed * Time.deltaTime);
            // At least 1 point is added per frame, so a small gap still closes.
            if(leftScore < 1)leftScore = 1;

            displayScore += leftScore;

            // Clamping to curScore keeps overshoot from showing. The display only ever counts up.
            if(displayScore > PuzzleParams.Instance.curScore){
                displayScore =  PuzzleParams.Instance.curScore;
            }
            mySN.Value = displayScore;
        }

        //--------------------------------------------------
    } // updateここまで


    /// <summary>
    /// パネルの出現から加算スコアを決める
    /// </summary>
    /// <param name="panelNum">Panel number.</param>
    public void AddPanelScore(int panelNum){
        // 計算式 = (100 + (x-3)^2 * 25) * x;

        int getScore = Mathf.FloorToInt((100f + (panelNum - 3) * (panelNum-3) * 25f) * panelNum);
        AddScore(getScore);
    }


    /// <summary>
    /// スコアを加算して更新する
    /// </summary>
    /// <param name="getScore">加算スコア.</param>
    public void AddScore(int getScore, bool useComboRate = true){

        float comboRate = 1.0f;

        if(useComboRate){
            comboRate = CurrentScoreRate();
        }
        

        // 指定のスコアを追加
        int addScore = Mathf.FloorToInt(getScore * comboRate);
        PuzzleParams.Instance.curScore += addScore;

        // 増加分のスコアを表示用スコアに反映

        differenceScore = PuzzleParams.Instance.curScore - displayScore;

        //（注意）
        // 一瞬でめっちゃ増えるとdifferenceScoreもすごい上がって
        // そこから表示用のスコアがすごい勢いで追いかけるようになる 要注意
    }

    /// <summary>
    /// スコアリセット
    /// </summary>
    public void ScoreReset(){
        PuzzleParams.Instance.curScore = 0;
        displayScore = 0;
        differenceScore = 0;
        // Update draws only on a change, so the 0 is drawn here; not before Init, when the number may not have started.
        if(isInit)mySN.Value = 0;
    }

    /// <summary>
    /// Currents the score rate.
    /// </summary>
    /// <returns>The score rate.</returns>
    private float CurrentScoreRate(){

        float rate = 1.0f;

        int combo = PuzzleParams.Instance.curCombo;

        // Combo 0 and 1 give 1×, and each step after that doubles the rate. Combo 6 and above caps
        // at 32×, and negative combos give 1×.
        switch (combo) {
        case 0:
            rate = 1.0f;
            break;
        case 1:
            rate = 1.0f;
            break;
        case 2:
            rate = 2.0f;
            break;
        case 3:
            rate = 4.0f;
            break;

        case 4:
            rate = 8.0f;
            break;
        case 5:
            rate = 16.0f;
            break;

        default:
            if (combo >= 6)
                rate = 32.0f;
            else
                rate = 1.0f;
            break;
        }

        /// フィーバー中ならフィーバーレートを掛け算
        if(PuzzleParams.Instance.isFeverTime)
            rate *= 3.0f;

        return rate;
    }

}
