/*
 * Process-wide static state with no logic of its own. Init fills os, user_id, user_cd and app_key
 * after the user check, and until then app_key holds the text "null".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalData
{
    public static bool isModalPopup = false;
    public static bool isIdle = true;    //アイドル状態かどうか
    public static bool isUserAction = true;
    public static string app_key = "null";
    public static string udid;
    public static int user_id = 0;
    public static int user_cd;
    public static bool isCheckLogin = false;
    public static string last_play_time = string.Empty;
    public static int version_db = 0;
    public static int local_version_db = 0;
    public static string ca_invalid_version;
    public static string os = "unity";
}
