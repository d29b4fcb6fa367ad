/*
 * Builds the Gacha scene on the shared Main Camera. Each button gets the script added to its own
 * object, and that script's OnClick becomes its listener. The dialog's OK script is given two
 * prefabs to use later: a PictureLoader and the reward movie. Movie builds the reward tree and
 * points the GachaRewardCreate fields at its parts. Item builds the three item rewards the same
 * way.
 */
using UnityEngine;
using UnityEngine.UI;

// The Gacha scene: the draw buttons, the dialog with OK and Cancel, the reward movie prefab and the way back Home.
public static class GachaScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		Scenes.Add<GachaMain>(Scenes.Sprite("GachaMain"));
		Scenes.Add<GachaBG>(Scenes.Sprite("GachaBG"));
		Scenes.Add<GachaBoxSprite>(Scenes.Picture("GachaBoxSprite").gameObject);
		Button b = Scenes.Btn("GachaUseBtn1", null, null);
		// Add returns the script it attached, so the same line both adds the script and hooks its
		// OnClick to the button.
		b.onClick.AddListener(Scenes.Add<GachaUseBtn1>(b.gameObject).OnClick);
		b = Scenes.Btn("GachaUseBtn2", null, null);
		b.onClick.AddListener(Scenes.Add<GachaUseBtn2>(b.gameObject).OnClick);
		b = Scenes.Btn("GachaBackToHome", null, null);
		b.onClick.AddListener(Scenes.Add<GachaBackToHome>(b.gameObject).OnClick);
		b = Scenes.Btn("CommonBtnShop2", null, null);
		b.onClick.AddListener(Scenes.Add<CommonBtnShop2>(b.gameObject).OnClick);

		GameObject dialog = Scenes.UI("GachaDialogCon");
		Scenes.Add<GachaDialogCon>(dialog);
		Scenes.Picture("Dialog", dialog.transform);
		b = Scenes.Btn("OKBtn", dialog.transform, null);
		GachaOK ok = Scenes.Add<GachaOK>(b.gameObject);
		b.onClick.AddListener(ok.OnClick);
		b = Scenes.Btn("CancelBtn", dialog.transform, null);
		b.onClick.AddListener(Scenes.Add<GachaCancel>(b.gameObject).OnClick);

		// Each prefab is made only after its script, and for the movie its whole tree, is
		// attached, so the template carries them.
		ok.pictureLoaderPrefab = Scenes.Obj("PictureLoader");
		Scenes.Add<PictureLoader>(ok.pictureLoaderPrefab);
		EngineHost.MakePrefab(ok.pictureLoaderPrefab);
		ok.movie = Movie();
		EngineHost.MakePrefab(ok.movie);
	}

	// The reward movie: one draw's rewards at a time, Close on the last draw, Next before it.
	static GameObject Movie ()
	{
		GameObject mv = Scenes.UI("GachaMovie");
		GachaRewardCreate grc = Scenes.Add<GachaRewardCreate>(mv);
		Scenes.Add<GachaMovie>(mv);
		grc.gachaRewardsObj = Scenes.UI("GachaRewards", mv.transform);
		Transform r = grc.gachaRewardsObj.transform;
		grc.voiceReward = Scenes.UI("GachaVoice", r);
		GachaVoice voice = Scenes.Add<GachaVoice>(grc.voiceReward);
		// Scenes.Add fills only null entries of an array that already exists, so this array is
		// created and filled here. The names GachaVoice.sp0 to sp4 follow Add's own naming.
		voice.sp = new Sprite[5];
		for (int i = 0; i < 5; i++) {
			voice.sp[i] = Scenes.Art("GachaVoice.sp" + i);
		}
		Scenes.Picture("voiceChara", grc.voiceReward.transform);
		Scenes.Label("voiceText", grc.voiceReward.transform);
		grc.voiceRewardComplete = Scenes.Picture("GachaVoiceComplete", r).gameObject;
		grc.albumReward = Scenes.UI("GachaAlbum", r);
		// The album picture is made as a child of the album reward and set as that reward's
		// partsImage.
		Scenes.Add<GachaAlbum>(grc.albumReward).partsImage = Scenes.Picture("albumPicture", grc.albumReward.transform);
		grc.albumRewardComplete = Scenes.Picture("GachaAlbumComplete", r).gameObject;
		grc.itemReward = Item("GachaItem", r);
		grc.bonusItemReward_1 = Item("GachaBonusItem1", r);
		grc.bonusItemReward_2 = Item("GachaBonusItem2", r);
		grc.expReward = Scenes.UI("GachaExp", r);
		Scenes.Add<GachaExp>(grc.expReward);
		Scenes.Picture("expChara", grc.expReward.transform);
		Scenes.Label("expText", grc.expReward.transform);
		Button b = Scenes.Btn("GachaClose", mv.transform, null);
		// Close uses the same GachaCancel script as the dialog's cancel button.
		b.onClick.AddListener(Scenes.Add<GachaCancel>(b.gameObject).OnClick);
		grc.closeButton = b.gameObject;
		b = Scenes.Btn("GachaNext", mv.transform, null);
		b.onClick.AddListener(Scenes.Add<GachaNext>(b.gameObject).OnClick);
		grc.nextButton = b.gameObject;
		return mv;
	}

	static GameObject Item (string name, Transform parent)
	{
		GameObject go = Scenes.UI(name, parent);
		Scenes.Add<GachaItem>(go);
		// Each of the three item rewards gets children with the same names, itemPicture and
		// itemText.
		Scenes.Picture("itemPicture", go.transform);
		Scenes.Label("itemText", go.transform);
		return go;
	}
}
