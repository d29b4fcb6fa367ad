/*
 * On start, logs the HiScore screen, shows OideGlobal.score with group separators (N0 format) and
 * plays the high-score voice.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {

	public Text scoreText;

	// Use this for initialization
	void Start () {
		GoogleAnalyticsManager.SendLogScreenName("HiScore");
		scoreText.text = OideGlobal.score.ToString("N0");
		AudioManager.Instance.PlayVoice(EnumData.Voice.highscore);
	}
}
