using UnityEngine;

/// <summary>
/// Static state shared by the screens. APIConnectManager.onHomeAPIComplete fills the character,
/// user and stamina fields from the home reply; the rest start at the values below.
/// </summary>
public class OideGlobal
{
	// Screen size in pixels, as floats so that scW / 640 keeps its fraction.
	public static float scW { get { return Screen.width; } }
	public static float scH { get { return Screen.height; } }
	public static float yPos;

	// Input lock: canPress is set again once canPressWait has run out.
	public static bool canPress = true;
	public static float canPressWait;
	public static float btnWaitMax = 0.5f;

	// Home screen mode (0 home, 1 play, 2 character change, 3 result) and what it shows.
	public static int mode;
	public static bool isChangeMode;
	public static bool isShowCCBtn;
	public static bool isShowPlayBtn;
	public static bool isShowVoiceBtn;
	public static bool isShowAlbumBtn;
	public static bool isShowBackBtn;
	public static bool isShowCharacter;
	public static bool isShowCCSet;
	public static bool isShowDialog;
	public static bool isShowKiyaku;
	public static bool hyokohyoko;
	public static bool isSlideHidari;
	public static bool isSlideMigi;
	public static int selectTarget;
	public static int dialogNo;

	public static bool isFirstPlay;
	public static int isBattle;
	public static bool isTutorial;
	public static bool isChangeTutorial;
	public static int tutorialPageNo;

	public static bool isPurchase;
	public static bool isPurchaseConfirm;

	// User and characters, from the home reply.
	public static string user_name = "none";
	public static int maxNameLength = 8;
	public static int chara_id = 1;
	public static int charaIdTmp;
	public static int voiceCharaId = 1;
	public static int isRelease1, isRelease2, isRelease3, isRelease4, isRelease5;
	public static string level1 = "", level2 = "", level3 = "", level4 = "", level5 = "";
	public static string voice1 = "", voice2 = "", voice3 = "", voice4 = "", voice5 = "";
	public static string album1 = "", album2 = "", album3 = "", album4 = "", album5 = "";

	// Stamina: server_time stays "0" until the first home reply, and Header waits for it.
	public static int stamina;
	public static int staminaserver;
	public static int stamina_max;
	public static string stamina_time = "";
	public static string staminaTime = "00:00";
	public static string server_time = "0";
	public static System.DateTime serverDateTime;
	public static System.DateTime connectTime;

	// Scores of the last battle.
	public static int score;
	public static int score_today;
	public static int score_week;
	public static int score_all;
}
