/*
 * Groups the game's sound, character and voice IDs as nested enums inside a component that does
 * nothing itself. Voice_Main and Voice_Achieve interleave so that together they cover 1 to 47 with
 * no value used twice. Voice_Album reserves 48 to 147, and Voice_PR follows at 148.
 */
using UnityEngine;

public class EnumData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// No explicit values: 0 to 7 in declaration order, so reordering changes them.
    /// </summary>
    public enum BGM
    {
        game,
        title,
        home,
        fever,
        album,
        gacha_jingle,
        gacha_start,
        gacha,
    }

    /// <summary>
    /// Values are explicit from 1 to 25, so reordering members keeps their numbers.
    /// </summary>
    public enum SE
    {
        kettei = 1,
        back = 2,
        blank_choice01 = 3,
        choice02 = 4,
        get = 5,
        gacha = 6,
        blank_get = 7,
        blank_useheart = 8,
        buy = 9,
        highscore = 10,
        panelroll = 11,
        panel01 = 12,
        panel02 = 13,
        panel03 = 14,
        panel04 = 15,
        panel05 = 16,
        flying = 17,
        touchi = 18,
        bomb01 = 19,
        bomb02 = 20,
        end = 21,
        horn = 22,
        jump = 23,
        jashin = 24,
        gacha_open = 25,
    }
    /// <summary>
    /// Values are explicit and do not follow declaration order: rika is 4 and reiko is 5.
    /// </summary>
    public enum Character
    {
        asuka = 1,
        misaki = 2,
        mashiro = 3,
        reiko = 5,
        rika = 4,
    }
    public enum Voice_Main
    {
        titleCall = 1,
        subTitleCall = 2,
        loginBonus = 3,
        getNewChara = 4,
        getNewVoice = 5,
        getNewPicture = 6,
        purchaseComplete = 7,
        charaSelectComplete = 8,
        pushPuzzlePlay = 9,
        chain_1 = 10,
        chain_2 = 11,
        chain_3 = 12,
        chain_4 = 13,
        chain_5 = 14,
        chain_6 = 15,
        feverMax = 16,
        feverStart = 17,
        gameEnd = 18,
        hiScore = 19,
        //レベルアップ時
        lvUp = 23,
        //ハート、フライトが0の時に演出入った時。
        powerZero = 24,
        /// <summary>
        /// Implicit values continue from powerZero = 24, so moveCharaSelectScene is 25 and ok is
        /// 30, and bombA resumes at 31; inserting a member here shifts all of them.
        /// </summary>
        moveCharaSelectScene,
        moveVoiceScene,
        moveAlbumScene,
        moveOptionScene,
        movePurchaseScene,
        ok,
        bombA = 31,
        bombB = 32
    }
    public enum Voice_Achieve
    {
        /// <summary>
        /// Uses 20 to 22, the gap Voice_Main leaves between hiScore 19 and lvUp 23, then continues
        /// at 33, after bombB 32.
        /// </summary>
        vAchieve_p30 = 20,
        vAchieve_p200 = 21,
        vAchieve_p700 = 22,
        vAchieve_lv5 = 33,
        vAchieve_lv10 = 34,
        vAchieve_lv20 = 35,
        vAchieve_lv30 = 36,
        vAchieve_lv40 = 37,
        vAchieve_lv50 = 38,
        vAchieve_p5 = 39,
        vAchieve_p10 = 40,
        vAchieve_p50 = 41,
        vAchieve_p100 = 42,
        vAchieve_p300 = 43,
        vAchieve_p500 = 44,
        vAchieve_p1000 = 45,
        vAchieve_p0 = 46,
        other = 47,
    }
    public enum Voice_Album
    {
        /// <summary>
        /// Only the bounds are named; 48 to 147 inclusive spans 100 values.
        /// </summary>
        vAlbum_Start = 48,
        vAlbum_End = 147,
    }
    public enum Voice_PR
    {
        PR_1 = 148,
        PR_2 = 149,
        PR_3 = 150,
    }
    /// <summary>
    /// Voices named after where they play, with the Voice_Main values of those moments.
    /// </summary>
    public enum Voice
    {
        hello = (int)Voice_Main.charaSelectComplete,
        highscore = (int)Voice_Main.hiScore,
        /// <summary>
        /// moveAlbumScene gets its value implicitly, so this is 27.
        /// </summary>
        coming_soon_1 = (int)Voice_Main.moveAlbumScene,
    }
}
