using UnityEngine;
using UnityEngine.UI;

// The Home scene: HomeMain on the Main Camera with its present panels, the header, the character and the home buttons,
// the item select (mode 1), the character change (mode 2), the result panel (mode 3), the ranking and the hoppers.
public static class HomeScene
{
	public static void Build ()
	{
		// The share button and its panel come first: SnsBtn's Start frees input, HomeMain's then locks it for a moment.
		GameObject sns = Scenes.Sprite("SnsBtn", null, true);
		sns.transform.position = new Vector3(2.7f, 1.92f, -9);
		Scenes.Add<SnsBtn>(sns);
		GameObject snsPanel = Scenes.Obj("SNSBtns", sns.transform);
		Scenes.Add<SNSBtns>(snsPanel);
		Scenes.Add<SNSBtnFB>(Scenes.Sprite("SNSBtnFB", snsPanel.transform, true)).transform.localPosition = new Vector3(-1.5f, 0, 0);
		Scenes.Add<SNSBtnLine>(Scenes.Sprite("SNSBtnLine", snsPanel.transform, true));
		Scenes.Add<SNSBtnTwitter>(Scenes.Sprite("SNSBtnTwitter", snsPanel.transform, true)).transform.localPosition = new Vector3(1.5f, 0, 0);

		GameObject cam = Scenes.MainCamera();
		HomeMain main = Scenes.Add<HomeMain>(cam);
		// Overlays first: a touch on objects at the same depth goes to the one made first.
		main.black_bg = Scenes.Sprite("black_bg");
		main.presentGift = Scenes.Sprite("presentGift");
		main.presentGift.transform.position = new Vector3(0, 0.83f, -9);
		main.GiftTitleText = Scenes.Label("GiftTitleText", main.presentGift.transform);
		main.presentText = Scenes.Label("presentText", main.presentGift.transform);
		PresentClose(main.presentGift, cam);
		main.loginBonus = Scenes.Sprite("loginBonus");
		Scenes.Add<Login_0>(main.loginBonus);
		main.loginTitleText = Scenes.Label("loginTitleText", main.loginBonus.transform);
		main.loginText = Scenes.Label("loginText", main.loginBonus.transform);
		PresentClose(main.loginBonus, cam);
		Scenes.Add<Black1>(Scenes.Sprite("Black1"));
		Scenes.Add<Dialogs>(Scenes.Sprite("Dialogs", null, true));

		// Anchored UI placed by the scripts in units of about a third of a world unit.
		Transform ui = Scenes.NewCanvas("HomeCanvas", cam.transform, 10, 0.3f).transform;

		// The header.
		Scenes.Add<Header>(Scenes.Obj("Header"));
		Scenes.Add<HomeBG>(Scenes.Sprite("HomeBG"));
		Scenes.Add<HomePanel1>(Scenes.Sprite("HomePanel1"));
		Scenes.Add<HomeMainPanelBG>(Scenes.Sprite("HomeMainPanelBG")).sp = Arts("HomeMainPanelBG.sp", 4);
		Scenes.Add<Life1>(Scenes.Sprite("Life1"));
		Scenes.Add<Life2>(Scenes.Sprite("Life2"));
		Scenes.Add<Life3>(Scenes.Sprite("Life3"));
		Scenes.Add<Life4>(Scenes.Sprite("Life4"));
		Scenes.Add<Life5>(Scenes.Sprite("Life5"));
		GameObject hearts = Scenes.UI("LifeHearts");
		LifeHearts lh = Scenes.Add<LifeHearts>(hearts);
		lh.lifeHeartArray = new Button[5];
		for (int i = 0; i < 5; i++) {
			lh.lifeHeartArray[i] = Scenes.Btn("LifeHeart" + (i + 1), hearts.transform, null);
		}
		lh.lifeHealTimeText = Scenes.Label("LifeHealTime", hearts.transform);
		lh.healAtText = Scenes.Label("HealAt", hearts.transform);
		lh.healAtText.text = "HEAL AT";
		Scenes.Add<LifeTime>(Scenes.Label("LifeTime", ui).gameObject);
		Scenes.Add<UserName>(Scenes.Label("UserName").gameObject);
		Scenes.Add<UserLevel>(Scenes.Label("UserLevel").gameObject);
		Scenes.Add<UserProtein>(Scenes.Label("UserProtein").gameObject);

		// The character and the home buttons.
		Scenes.Add<HomeChar>(Scenes.Sprite("homeChar"));
		Scenes.Add<CharaName>(Scenes.Picture("CharaName").gameObject);
		Scenes.Add<HomeBtnCC>(Scenes.Sprite("homeBtnCC1", null, true)).sp = Arts("HomeBtnCC.sp", 10);
		HomeBtnPlay play = Scenes.Add<HomeBtnPlay>(Scenes.Sprite("HomeBtnPlay", null, true));
		play.tutorialDialogCanvas = Scenes.canvas.GetComponent<Canvas>();
		play.tutorialDialogPrefab = Tutorial();
		play.lifeHealDialog_item_Prefab = HealDialog("LifeHealDialogItem", LifeHealDialog.ItemType.HealItem, true);
		play.lifeHealDialog_protein_Prefab = HealDialog("LifeHealDialogProtein", LifeHealDialog.ItemType.Protein, true);
		play.lifeHealDialog_none_Prefab = HealDialog("LifeHealDialogNone", LifeHealDialog.ItemType.Protein, false);
		Scenes.Add<HomeBtnVoice>(Scenes.Sprite("HomeBtnVoice", null, true));
		Scenes.Add<HomeBtnAlbum>(Scenes.Sprite("HomeBtnAlbum", null, true));
		Scenes.Add<CommonBtnGacha>(Scenes.Sprite("CommonBtnGacha", null, true));
		Scenes.Add<CommonBtnShop>(Scenes.Sprite("CommonBtnShop", null, true));
		Scenes.Add<CommonBtnSetting>(Scenes.Sprite("CommonBtnSetting", null, true));
		GameObject rankers = Scenes.Sprite("BtnRankersCompetition", null, true);
		BtnRankersCompetition brc = Scenes.Add<BtnRankersCompetition>(rankers);
		brc.mySR = rankers.GetComponent<SpriteRenderer>();
		brc.myCol = rankers.GetComponent<BoxCollider2D>();

		// Item select (mode 1).
		Prep<PrepBtnScore>("PrepBtnScore").itemNumText = Num("PrepBtnScore");
		Prep<PrepBtnExp>("PrepBtnExp").itemNumText = Num("PrepBtnExp");
		Prep<PrepBtnTime>("PrepBtnTime").itemNumText = Num("PrepBtnTime");
		Prep<PrepBtnFever>("PrepBtnFever").itemNumText = Num("PrepBtnFever");
		Scenes.Add<PrepBtnBack>(Scenes.Sprite("PrepBtnBack", null, true));

		// Character change (mode 2): the portraits slide with SDCharas.
		Scenes.Add<CCSDBG>(Scenes.Sprite("CCSDBG"));
		GameObject sd = Scenes.Obj("SDCharas");
		Scenes.Add<CCSDChars>(sd);
		Scenes.Add<CCSDAsuka>(Scenes.Sprite("sdAsuka", sd.transform, true)).sp = Arts("CCSDAsuka.sp", 3);
		Scenes.Add<CCSDMisaki>(Scenes.Sprite("sdMisaki", sd.transform, true)).sp = Arts("CCSDMisaki.sp", 3);
		Scenes.Add<CCSDMasiro>(Scenes.Sprite("sdMashiro", sd.transform, true)).sp = Arts("CCSDMasiro.sp", 3);
		Scenes.Add<CCSDRika>(Scenes.Sprite("sdRika", sd.transform, true)).sp = Arts("CCSDRika.sp", 3);
		Scenes.Add<CCSDReiko>(Scenes.Sprite("sdReiko", sd.transform, true)).sp = Arts("CCSDReiko.sp", 3);
		Scenes.Add<CCSelected>(Scenes.Sprite("CCSelected", sd.transform));
		Scenes.Add<CCYajirusiHidari>(Scenes.Sprite("CCYajirusiHidari", null, true));
		Scenes.Add<CCYajirusiMigi>(Scenes.Sprite("CCYajirusiMigi", null, true));
		GameObject status = Scenes.Sprite("ccStatusBG");
		Scenes.Add<CCStatusBG>(status);
		Scenes.Add<CCLevel>(Scenes.Label("CCLevel", status.transform).gameObject).transform.localPosition = new Vector3(0, 0.5f, 0);
		Scenes.Add<CCVoice>(Scenes.Label("CCVoice", status.transform).gameObject);
		Scenes.Add<CCAlbum>(Scenes.Label("CCAlbum", status.transform).gameObject).transform.localPosition = new Vector3(0, -0.5f, 0);
		Scenes.Add<CCBtnSet>(Scenes.Sprite("CCBtnSet", null, true));

		// The result panel (mode 3).
		Scenes.Add<ResultBtnClose>(Scenes.Sprite("ResultBtnClose", null, true));
		Scenes.Add<ResultBtnRetry>(Scenes.Sprite("ResultBtnRetry", null, true));
		Scenes.Add<ResultScore>(Scenes.Label("ResultScore", ui).gameObject);
		Scenes.Add<ResultScoreToday>(Scenes.Label("ResultScoreToday", ui).gameObject);
		Scenes.Add<ResultScoreWeek>(Scenes.Label("ResultScoreWeek", ui).gameObject);
		Scenes.Add<ResultScoreBest>(Scenes.Label("ResultScoreBest", ui).gameObject);

		// The ranking: the top three panels, the rows from the node prefab, the player's own row.
		GameObject ranking = Scenes.UI("Ranking", ui);
		Scenes.Add<RankingController>(ranking);
		GameObject contents = Scenes.UI("RankingContents", ranking.transform);
		GameObject node = Node<RankingNodeController>("RankingNode", null, true).gameObject;
		EngineHost.MakePrefab(node);
		Scenes.Add<RankingContents>(contents).rankingNode = node;
		Node<RankingNodeController1>("RankingNode1", contents.transform, false).anchoredPosition = new Vector2(0, -0.75f);
		Node<RankingNodeController2>("RankingNode2", contents.transform, false).anchoredPosition = new Vector2(0, -2.25f);
		Node<RankingNodeController3>("RankingNode3", contents.transform, false).anchoredPosition = new Vector2(0, -3.75f);
		Node<RankingMyNodeController>("RankingMyNode", ui, true);

		// The small characters hopping along the bottom edge.
		Scenes.Add<SDAsuka>(Scenes.Sprite("SDAsuka"));
		Scenes.Add<SDMisaki>(Scenes.Sprite("SDMisaki"));
		Scenes.Add<SDMasiro>(Scenes.Sprite("SDMasiro"));
		Scenes.Add<SDRika>(Scenes.Sprite("SDRika"));
		Scenes.Add<SDReiko>(Scenes.Sprite("SDReiko"));
	}

	// Each present panel's close button, below its texts.
	static void PresentClose (GameObject panel, GameObject cam)
	{
		GameObject go = Scenes.Sprite("PresentBtnClose", panel.transform, true);
		go.transform.localPosition = new Vector3(0, -2, 0);
		Scenes.Add<PresentBtnClose>(go).mainCamera = cam;
	}

	static Sprite[] Arts (string name, int n)
	{
		Sprite[] sp = new Sprite[n];
		for (int i = 0; i < n; i++) {
			sp[i] = Scenes.Art(name + i);
		}
		return sp;
	}

	static T Prep<T> (string name) where T : Component
	{
		return Scenes.Add<T>(Scenes.Sprite(name, null, true));
	}

	// The count label rides on its item button, so it hides with it.
	static Text Num (string button)
	{
		return Scenes.Label(button + "Num", GameObject.Find(button).transform);
	}

	// A ranking row: rank, name, score and the character's picture, found by name.
	static RectTransform Node<T> (string name, Transform parent, bool rank) where T : Component
	{
		GameObject go = Scenes.UI(name, parent);
		if (rank) {
			Scenes.Label("Rank", go.transform);
		}
		Scenes.Label("RankingName", go.transform);
		Scenes.Label("RankingScore", go.transform);
		Scenes.Picture("RankingChara", go.transform);
		Scenes.Add<T>(go);
		return go.GetComponent<RectTransform>();
	}

	// The tutorial dialog prefab: the page picture with its next, back and close buttons.
	static GameObject Tutorial ()
	{
		GameObject go = Scenes.Sprite("HomeTutorial");
		HomeTutorial ht = Scenes.Add<HomeTutorial>(go);
		go.GetComponent<SpriteRenderer>().sprite = ht.sp[0];
		Scenes.Add<HomeTutorialNext>(Scenes.Sprite("HomeTutorialNext", go.transform, true));
		Scenes.Add<HomeTutorialBack>(Scenes.Sprite("HomeTutorialBack", go.transform, true));
		Scenes.Add<HomeTutorialClose>(Scenes.Sprite("HomeTutorialClose", go.transform, true)).transform.localPosition = new Vector3(1.9f, 3f, 0);
		EngineHost.MakePrefab(go);
		return go;
	}

	// A heal dialog prefab with a canvas of its own: OK spends a heal item or protein, or (with neither) goes to the Shop.
	static GameObject HealDialog (string name, LifeHealDialog.ItemType type, bool spend)
	{
		GameObject go = Scenes.NewCanvas(name, null, 0, 0.01f);
		LifeHealDialog d = Scenes.Add<LifeHealDialog>(go);
		d.itemType = type;
		if (spend) {
			d.itemNumText = Scenes.Label("LifeHealNum", go.transform);
		}
		Scenes.Btn("LifeHealOkBtn", go.transform, spend ? (UnityEngine.Events.UnityAction)d.OkButtonClick : d.OkButtonSceneChange);
		Scenes.Btn("LifeHealCloseBtn", go.transform, d.CloseButtonClick);
		EngineHost.MakePrefab(go);
		return go;
	}
}
