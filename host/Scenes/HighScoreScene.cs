using UnityEngine;

// The HighScore scene: the new best score (HighScore) and the close button (CloseBtn) that leads to Result.
public static class HighScoreScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		HighScore hs = Scenes.Add<HighScore>(Scenes.Sprite("HighScore"));
		hs.scoreText = Scenes.Label("HighScoreText");
		GameObject close = Scenes.Sprite("CloseBtn", null, true);
		close.transform.position = new Vector3(0, -3, -1);
		Scenes.Add<CloseBtn>(close);
	}
}
