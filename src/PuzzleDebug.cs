/*
 * Draws an IMGUI debug overlay for the puzzle scene while isDebug is set. It shows a box with the
 * displayed score, the current combo and the total experience, plus buttons that load Home, add
 * score, reset the score and add fever count; each button calls the linked score display or fever
 * controller directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PuzzleDebug : MonoBehaviour {

    public PuzzleSystem puzzleSystem;
    public PuzzleTimeController puzzleTimeController;
    public PuzzleScoreDisplay puzzleScoreDisplay;
    public PuzzleFeverController puzzleFeverController;

    public bool isDebug = true;

    void Start(){
    }

    void Update(){    
    }

    #region DebugGUI

    void OnGUI(){
        // OnGUI can run several times per frame; this early return skips both drawing and button
        // handling.
        if (isDebug == false) return;

        //通常GUI
        GUI.Box(new Rect(Screen.width/2-(Screen.width/4)/2, 10, (Screen.width/4), 60), "SCORE : " +puzzleScoreDisplay.displayScore + "\ncombo : "
            + PuzzleParams.Instance.curCombo + "\nexp : " + ExperienceCalculator.Instance.GetTotalExp());


        //ホームへ戻る GUI
        if (GUI.Button(new Rect(10,10 + (10 + Screen.height/16)*1, Screen.width/8, Screen.height/16), "Back\nHome")) {
            SceneManager.LoadScene("Home");
        }

        //テスト //
        if (GUI.Button(new Rect(10+(Screen.width/8+10)*1,10, Screen.width/8, Screen.height/16), "Score\nUp"))
        {
            // Goes through AddScore with the combo rate applied, so at combo 3 outside fever this
            // adds 4000, not 1000.
            puzzleScoreDisplay.AddScore(1000);
        }
        if (GUI.Button(new Rect(10 + (Screen.width / 8 + 10) * 1, 10 + (Screen.height/16 + 10) * 1, Screen.width / 8, Screen.height/16), "Score\nReset"))
        {
            puzzleScoreDisplay.ScoreReset();
        }
        if (GUI.Button(new Rect(10 + (Screen.width / 8 + 10) * 2, 10 + (Screen.height/16 + 10) * 1, Screen.width / 8, Screen.height/16), "Fever\nCount+5"))
        {
            // This only fills the gauge and is ignored during fever; fever itself begins only
            // through FeverStartCheck.
            puzzleFeverController.AddFeverCount(5);
        }
    }

    #endregion

}
