/*
 * Plays the character-specific start cut-in and exposes isCutIn so callers can wait for it. Awake
 * clears the flag, Start picks the animation object from PuzzleUsingResources by
 * GlobalParams.mainCharacterID, and CutInStart activates it and runs a coroutine that keeps
 * isCutIn true until the reference turns null once the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuzzleStartCutIn : MonoBehaviour 
{
    /// <summary>
    /// カットイン時のアニメーション
    /// </summary>
    private GameObject cutinAnime;

    [System.NonSerialized]
    public bool isCutIn;

    void Awake ()
    {
        Init ();
    }

    // Use this for initialization
    void Start () 
    {
        CutinAnimeSet ();
    }

    private void CutinAnimeSet ()
    {
        // IDs 1 to 4 get their own animation; any other ID, including 0 or negatives, falls back
        // to the fifth.
        if (GlobalParams.Instance.mainCharacterID == 1) {
            cutinAnime = PuzzleUsingResources.Instance.startCutInAnime_1;
        }
        else if (GlobalParams.Instance.mainCharacterID == 2) {
            cutinAnime = PuzzleUsingResources.Instance.startCutInAnime_2;
        }
        else if (GlobalParams.Instance.mainCharacterID == 3) {
            cutinAnime = PuzzleUsingResources.Instance.startCutInAnime_3;
        }
        else if (GlobalParams.Instance.mainCharacterID == 4) {
            cutinAnime = PuzzleUsingResources.Instance.startCutInAnime_4;
        }
        else {
            cutinAnime = PuzzleUsingResources.Instance.startCutInAnime_5;
        }
    }

    private void Init ()
    {
        isCutIn = false;
    }

    // Update is called once per frame
    void Update () 
    {
    }

    /// <summary>
    /// カットインアニメーションを再生
    /// </summary>
    public void CutInStart ()
    {
        isCutIn = true;
        // Started by name, so the string must match the coroutine method; this must run after
        // Start has chosen cutinAnime, or SetActive has no object.
        StartCoroutine ("CutInAnimeStart");
    }

    /// <summary>
    /// カットインアニメーションを再生（コルーチン）
    /// </summary>
    /// <returns>The in anime start.</returns>
    private IEnumerator CutInAnimeStart ()
    {
        //　アニメーションを描画
        cutinAnime.SetActive (true);
        //　アニメが終わるまで待つ
        while (cutinAnime != null) {
            // Checks once per frame; Unity's overloaded null test turns true only when the object
            // is destroyed, so merely deactivating it keeps this loop running.
            yield return null;
        }
        //　アニメーションの終了
        CutInAnimeEnd ();
    }

    /// <summary>
    /// カットインアニメーション終了時の処理
    /// </summary>
    private void CutInAnimeEnd ()
    {
        isCutIn = false;
    }
}
