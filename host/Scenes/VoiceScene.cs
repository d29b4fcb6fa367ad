using UnityEngine;
using UnityEngine.UI;

// The Voice scene: the list of the character's voices (a VoiceButton prefab), the panel with the chosen voice's
// name and its comment in a scroll box, and a back button.
public static class VoiceScene
{
	public static void Build ()
	{
		Scenes.MainCamera();

		Scenes.Add<VoicePanelText1>(Scenes.Label("voicePanelText1").gameObject);

		// The comment's width follows its text, so a comment wider than its 240-px box scrolls.
		GameObject box = Scenes.UI("VoiceTextBox");
		RectTransform boxRect = box.GetComponent<RectTransform>();
		boxRect.sizeDelta = new Vector2(240, 40);
		Text comment = Scenes.Label("voicePanelText2", box.transform);
		comment.fontSize = 40;
		comment.gameObject.AddComponent<ContentSizeFitter>();
		Scenes.Add<VoicePanelText1>(comment.gameObject);
		ScrollRect scroll = box.AddComponent<ScrollRect>();
		scroll.content = comment.GetComponent<RectTransform>();
		VoiceTextScroll vts = Scenes.Add<VoiceTextScroll>(box);
		vts.myScrollRect_RectTransform = boxRect;
		vts.myScrollRect_ScrollRect = scroll;
		vts.myText_RectTransform = scroll.content;

		Scenes.Add<VoiceList>(Scenes.UI("VoiceList")).voiceButtonPrefab = VoiceButtonPrefab();

		Button back = Scenes.Btn("VoiceBackBtn", null, null);
		back.onClick.AddListener(Scenes.Add<AlbumBackBtn>(back.gameObject).OnClick);
	}

	// One voice's button: its name, its comment and three stars; built at the root so a copy has scale 1 in the list.
	static GameObject VoiceButtonPrefab ()
	{
		GameObject go = new GameObject("VoiceButton", typeof(RectTransform));
		go.AddComponent<Image>().sprite = Scenes.Art("VoiceButton");
		VoiceButton vb = Scenes.Add<VoiceButton>(go);
		vb.voiceButton = go.AddComponent<Button>();
		vb.voiceButton.onClick.AddListener(vb.OnClick);
		vb.buttonName = Scenes.Label("ButtonName", go.transform);
		vb.voiceText = Scenes.Label("VoiceText", go.transform);
		vb.star_1 = Scenes.Picture("Star1", go.transform).gameObject;
		vb.star_2 = Scenes.Picture("Star2", go.transform).gameObject;
		vb.star_3 = Scenes.Picture("Star3", go.transform).gameObject;
		EngineHost.MakePrefab(go);
		return go;
	}
}
