/*
 * Holds game-wide values in one persistent object: the player's main character, the current
 * battle's exp and score, the items used, and connection flags. The first instance to wake becomes
 * Instance and survives scene loads. The bonus methods work on the exp and score stored here, so
 * callers must fill getExp, getScore, mainCharacterLv and the item counters before calling them.
 */
using UnityEngine;

//***************************************************************************
// ゲーム全体で使用するパラメータ
//***************************************************************************
public class GlobalParams : MonoBehaviour
{
	public int protain;
	public int scoreup;
	public int expup;
	public int timeup;
	public int staminaup;
	public int fever;
	/// <summary>
	/// Set only in Awake; stays null until the first GlobalParams object has woken.
	/// </summary>
	private static GlobalParams instance = null;

	[System.NonSerialized]
	public int curAppVersion = 10003;
	[System.NonSerialized]
	public int mainCharacterID = 1;   // メインキャラID
	[System.NonSerialized]
	public int mainCharacterLv = 1;// メインキャラレベル

	[System.NonSerialized]
	public string user_cd = "0";          // ユーザーＣＤ
    [System.NonSerialized]
    public uint battle_id = 1;        // バトルID
    [System.NonSerialized]
    public int isFirst = 1;           // バトルの状態
	[System.NonSerialized]
	public int getExp = 0;            // 獲得経験値
	[System.NonSerialized]
	public int getTotalExp = 0;       // 合計獲得経験値
    [System.NonSerialized]
    public int getScore = 0;          // 獲得スコア(コンボボーナス適応済み)
    [System.NonSerialized]
    public int getTotalScore = 0;     // 合計獲得スコア
    [System.NonSerialized]
    public int useItem_score = 0;     // 使用したアイテム(スコアアップ)
    [System.NonSerialized]
    public int useItem_exp = 0;       // 使用したアイテム(経験値アップ)
    [System.NonSerialized]
    public int useItem_time = 0;      // 使用したアイテム(時間延長)
    [System.NonSerialized]
    public int useItem_fever = 0;     // 使用したアイテム(フィーバーアップ)
    [System.NonSerialized]
    public string mode = "master";       // プログラムモード(master or edit)
    [System.NonSerialized]
    public bool isAPIConnect;             // APIが接続されたかどうか
    [System.NonSerialized]
    public bool isAssetBundleConnect;      // アセットバンドルのダウンロードに成功したかどうか


	//********************************************
	// 経験値アイテムボーナス計算
	//********************************************
	public int ItemBonusExp()
	{
		// A flat 10% of getExp applies if any exp item was used, rounded down. For example, getExp
		// 155 with one item gives floor(15.5) = 15.
		float bonusExp = 0;
		
		if (this.useItem_exp > 0)
		{
			bonusExp = 0.1f;
		}
		return Mathf.FloorToInt(this.getExp * bonusExp);
	}

	//********************************************
	// スコアレベルボーナス計算
	//********************************************
	public int LvBonusScore()
	{
		float bonusScore = 0;
		
		// The rate rises with the character's level in bands of five up to 45, then level by level
		// from 46 to 50. Levels below 6, above 50, or zero give no bonus. For example, level 12
		// with getScore 1000 gives floor(1000 × 0.05) = 50.
		if (6 <= this.mainCharacterLv && this.mainCharacterLv <= 10)
		{
			bonusScore = 0.025f;
		}
		else if (11 <= this.mainCharacterLv && this.mainCharacterLv <= 15)
		{
			bonusScore = 0.05f;
		}
		else if (16 <= this.mainCharacterLv && this.mainCharacterLv <= 20)
		{
			bonusScore = 0.075f;
		}
		else if (21 <= this.mainCharacterLv && this.mainCharacterLv <= 25)
		{
			bonusScore = 0.1f;
		}
		else if (26 <= this.mainCharacterLv && this.mainCharacterLv <= 30)
		{
			bonusScore = 0.125f;
		}
		else if (31 <= this.mainCharacterLv && this.mainCharacterLv <= 35)
		{
			bonusScore = 0.15f;
		}
		else if (36 <= this.mainCharacterLv && this.mainCharacterLv <= 40)
		{
			bonusScore = 0.2f;
		}
		else if (41 <= this.mainCharacterLv && this.mainCharacterLv <= 45)
		{
			bonusScore = 0.225f;
		}
		else if (this.mainCharacterLv == 46)
		{
			bonusScore = 0.24f;
		}
		else if (this.mainCharacterLv == 47)
		{
			bonusScore = 0.25f;
		}
		else if (this.mainCharacterLv == 48)
		{
			bonusScore = 0.26f;
		}
		else if (this.mainCharacterLv == 49)
		{
			bonusScore = 0.27f;
		}
		else if (this.mainCharacterLv == 50)
		{
			bonusScore = 0.3f;
		}

		// The result is the bonus amount only; callers add it to getScore themselves.
		return Mathf.FloorToInt(this.getScore * bonusScore);
	}
	
	//********************************************
	// スコアアイテムボーナス計算
	//********************************************
	public int ItemBonusScore()
	{
		float bonusScore = 0;
		
		// Like ItemBonusExp, any positive count gives the same 10%, whatever the number of items
		// used.
		if (this.useItem_score > 0)
		{
			bonusScore = 0.1f;
		}
		return Mathf.FloorToInt(this.getScore * bonusScore);
	}
	
	//********************************************
	// ゲームのアップデートのありなしチェック
	//********************************************
	public bool AppUpdateCheck(int connectAppVersion)
	{
		// An update is reported only when the server's version is strictly higher; an equal or
		// lower version returns false.
		return curAppVersion < connectAppVersion;
	}
	
	//********************************************
	// パズルの報酬パラメータリセット
	//********************************************
	public void PuzzleParamsReset()
	{
		// Only the reward and item counters are cleared. The character, battle_id, isFirst, mode
		// and connection flags keep their values.
		this.getExp = 0;                       
		this.getTotalExp = 0;                  
		this.getScore = 0;                     
		this.getTotalScore = 0;                
		this.useItem_score = 0;                
		this.useItem_exp = 0;                  
		this.useItem_time = 0;                 
		this.useItem_fever = 0;  
	}
	
	/// <summary>
	/// GlobalParamsシングルトンインスタンス
	/// </summary>
	public static GlobalParams Instance
	{
		get
		{
			return instance;
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		// A second copy, for example one placed in a scene that is loaded again, destroys itself,
		// so Instance keeps pointing at the first one.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else if (this.gameObject)
		{
			Destroy(this);
			Destroy(this.gameObject);
			return;
		}
	}
	
	private void Start () 
	{}
	
	private void Update () 
	{}
}
