using UnityEngine;
using UnityEngine.UI;

// The Option scene: its camera and a back button, as its own scripts are not in src.
public static class OptionScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		Button back = Scenes.Btn("OptionBackBtn", null, null);
		back.onClick.AddListener(Scenes.Add<AlbumBackBtn>(back.gameObject).OnClick);
	}
}
