using UnityEngine;

/// <summary>
/// 呼び出し方 PuzzleParams.Instance
/// </summary>
public class PuzzleParams : MonoBehaviour {

    #region 列挙宣言
    /// <summary>
    /// Tile kinds. The bombs are set up through the bombSpawnFlag fields.
    /// </summary>
    public enum TileType{
        Normal,
        BombA,      // ボムタイプA
        BombB,
    };

    public enum TileColor{
        None,		// 何もない
        Color_1,	// 白
        Color_2,	// 赤
        Color_3,	// 青
    };
    #endregion
    //=========================================================

    #region 定数宣言 （便利な情報が欲しかったらここ変更するのがいい説あり）
    /// <summary>
    /// 落下方向
    /// -1 : 重力の方向を向く
    /// </summary>
    public const float PUZZLE_DIRECTION = -1.0f;

    /// <summary>
    /// 横の個数（配列の横の要素数）
    /// </summary>
    public const int HORIZONTAL_TILE_NUM = 5;			// ←→

    /// <summary>
    /// 縦の個数（配列の縦の要素数）
    /// </summary>
    public const int VERTICAL_TILE_NUM = 5;				// ↑↓
        
    /// <summary>
    /// 最初のタイル位置 X（一番左）
    /// </summary>
    public const float FIRST_TILE_POS_X = -2.0f;
        
    /// <summary>
    /// 最初のタイル位置 Y（一番上）
    /// </summary>
    public const float FIRST_TILE_POS_Y = 1.85f;
    /// <summary>
    /// Tiles start 7 units below their resting Y, and that gap is animated away at the start.
    /// </summary>
    public const float FIRST_TILE_POS_Y_INIT_DIFFERENCE = -7f;       // 初期落下の差分

    #endregion
    //=========================================================

    #region インスペクタ変数
    /// <summary>
    /// ホーミング対象
    /// </summary>
    public GameObject homingTargetObject;
    #endregion
    //=========================================================

    #region 非公開変数
    /// <summary>
    /// パズル中かどうか
    /// </summary>
    [System.NonSerialized]
    public bool isPuzzlePlaying = false;
    /// <summary>
    /// パズルの一時停止中かどうか
    /// </summary>
    [System.NonSerialized]
    public bool isPuzzlePause = false;
    /// <summary>
    /// パズルタイムが動いているかどうか
    /// </summary>
    [System.NonSerialized]
    public bool isPuzzleTimeRunning = false;
    /// <summary>
    /// コマチェック中かどうか
    /// </summary>
    [System.NonSerialized]
    public bool isTileChecking = false;
    /// <summary>
    /// 下にあるコマが落ちていっているかどうか
    /// </summary>
    [System.NonSerialized]
    public bool isFallingTile = false;
    /// <summary>
    /// パズルが終わったかどうか
    /// </summary>
    [System.NonSerialized]
    public bool isPuzzleTimeOver = false;
    /// <summary>
    /// フィーバー中かどうか
    /// </summary>
    [System.NonSerialized]
    public bool isFeverTime = false;
    /// <summary>
    /// スコア
    /// </summary>
    [System.NonSerialized]
    public int curScore;
    /// <summary>
    /// コンボ数
    /// </summary>
    [System.NonSerialized]
    public int curCombo;
    /// <summary>
    /// フィーバー時間
    /// </summary>
    [System.NonSerialized]
    public float curFeverTime;
    /// <summary>
    /// フィーバーのメーター
    /// </summary>
    [System.NonSerialized]
    public int curFeverCount;

    /// <summary>
    /// 1チェーン中の合計消去数カウント
    /// </summary>
    [System.NonSerialized]
    public int oneChaninTotalDeleteCount;
    /// <summary>
    /// 1チェーン中の最大消去カウント数
    /// </summary>
    [System.NonSerialized]
    public int oneChaninMaxDeleteCount;

    /// <summary>
    /// 時間
    /// </summary>
    [System.NonSerialized]
    public float timeCount;

    /// <summary>
    /// ボムA生成フラグ
    /// </summary>
    [System.NonSerialized]
    public bool bombSpawnFlag_A = false;

    /// <summary>
    /// ボムB生成フラグ
    /// </summary>
    [System.NonSerialized]
    public bool bombSpawnFlag_B = false;

    /// <summary>
    /// ボムを使ったかどうか
    /// </summary>
    [System.NonSerialized]
    public bool bombUseFlag = false;

    /// <summary>
    /// ボムの種類
    /// </summary>
    [System.NonSerialized]
    public int bombUseVoice = 0;
        
    #endregion	//======================================================

    #region 非公開定数変数

    //// フィーバー関係 ///////////////////////////////////////
    /// <summary>
    /// フィーバー中のスコアレート
    /// </summary>
    [System.NonSerialized]
    public float feverScoreRate = 1.0f;
    /// <summary>
    /// フィーバー中の制限時間
    /// </summary>
    [System.NonSerialized]
    public float feverTimeMax = 7.0f;
    /// <summary>
    /// フィーバーゲージの最大数
    /// </summary>
    [System.NonSerialized]
    public int feverCountMax = 100;


    //// 通常のゲージ　///////////////////////////////////////
    /// <summary>
    /// 制限時間
    /// </summary>
    [System.NonSerialized]
    public float timeCountMax = 60.0f;
    /// <summary>
    /// 時間の回復数
    /// </summary>
    [System.NonSerialized]
    public float timeCountAdd = 10;
    #endregion

    void Start(){
    }

    #region シングルトンパターン
    /// <summary>
    /// singletonパターン
    /// </summary>
    private static PuzzleParams instance = null;


    /// <summary>
    /// ゲットインスタンス
    /// </summary>
    public static PuzzleParams Instance{
        // This is null until the first instance's Awake has run. Anything reading it earlier gets
        // null.
        get	{	return instance;	}
    }

    /// <summary>
    /// アウェイク
    /// </summary>
    void Awake(){
        // The first instance to wake wins. Any later copy destroys its whole GameObject, not just
        // this component.
        if (instance == null){
            instance = this;
        }else{
            if (gameObject){
                Destroy(gameObject);
            }
        }
    }
    #endregion
}
