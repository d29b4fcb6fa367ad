using UnityEngine;

// The Title scene: one full-screen picture that a tap leads on from.
public static class TitleScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		GameObject bg = Scenes.Sprite("TitleBG", null, true);
		bg.transform.position = new Vector3(0, 0, 0);
		bg.GetComponent<BoxCollider2D>().size = new Vector2(Screen.width / 100f, Screen.height / 100f);
		Scenes.Add<TitleMain>(bg);
	}
}
