/*
 * Relative API endpoint paths kept as constants; callers pass one to APIConnectManager.Send, as
 * Init does with USER_CHECK. Some paths end in a slash and others don't, so use each exactly as
 * written. Purchases have separate Android and iOS endpoints.
 */
using UnityEngine;

public class APINameData {

    public const string PUZZLE_RESULT = "/api/battleresult/";
    public const string HOME = "/api/home/";
    public const string GACHA = "/api/gacha";
    public const string PUZZLE_START = "/api/battlestart";
    public const string VOICE = "/api/voice";
    public const string ALBUM = "/api/album";
    public const string PRESENT = "/api/present";
    public const string SET_NAME = "/api/users/setname/";
    public const string SET_CHARA = "/api/users/setchara";
    public const string USER_CHECK = "/api/users/check/";
    public const string CHANGE_DEVICE ="/api/users/changedevice";
    public const string CREATE_CODE ="/api/users/createcode";
    public const string PURCHASE_ANDROID = "/api/purchase/jewelset";
    public const string PURCHASE_IOS = "/api/purchase/jewelsetios";
    public const string RECOVER = "/api/recover";
}
