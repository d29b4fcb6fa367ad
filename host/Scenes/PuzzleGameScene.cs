/*
 * Builds the PuzzleGame scene. The time, fever, score and chain controllers are made first, and
 * the same instances are then handed to PuzzleSystem and PuzzleDebug. Prefab, Locus and TilePrefab
 * turn objects into templates with EngineHost.MakePrefab. The start cut-ins are instead left in
 * the scene, inactive. Number fills a SpriteNumber's private digit sprites by reflection, which
 * Scenes.Add leaves empty because it covers public fields only.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The PuzzleGame scene: PuzzleParams with its homing target, PuzzleUsingResources with its sprites and prefabs, PuzzleSystem
// and its controllers, the tile prefab (Tile_X_Y once placed), the five start cut-ins, pause and retire, PuzzleDebug.
public static class PuzzleGameScene
{
	public static void Build ()
	{
		Scenes.MainCamera();
		PuzzleParams pp = Scenes.Add<PuzzleParams>(Scenes.Obj("PuzzleParams"));
		pp.homingTargetObject = Scenes.Obj("HomingTarget");
		// Placed at the same point as ScoreNumber, which is made later in this method.
		pp.homingTargetObject.transform.position = new Vector3(0, 4.2f, -2);

		PuzzleUsingResources res = Scenes.Add<PuzzleUsingResources>(Scenes.Obj("PuzzleUsingResources"));
		// Each effect prefab here is an empty named object made into a template.
		res.dogFightPrefab_1 = Prefab("DogFight1");
		res.dogFightPrefab_2 = Prefab("DogFight2");
		res.dogFightPrefab_3 = Prefab("DogFight3");
		res.dogFightPrefab_4 = Prefab("DogFight4");
		res.dogFightPrefab_5 = Prefab("DogFight5");
		res.flyingLocusPrefab_1 = Locus("FlyingLocus1");
		res.flyingLocusPrefab_2 = Locus("FlyingLocus2");
		res.flyingLocusPrefab_3 = Locus("FlyingLocus3");
		res.flyingLocusPrefab_4 = Locus("FlyingLocus4");
		res.flyingLocusPrefab_5 = Locus("FlyingLocus5");
		res.bomb_A_EffectPrefab = Prefab("BombAEffect");
		res.bomb_B_EffectPrefab = Prefab("BombBEffect");
		res.tileDeleteBomb_A_Prefab = Prefab("TileDeleteBombA");
		res.tileDeleteBomb_B_Prefab = Prefab("TileDeleteBombB");
		res.tileDeletePrefab = Prefab("TileDelete");
		res.hitEffect = Prefab("HitEffect");
		// Unlike the effects, the cut-ins are not prefabs but inactive objects in the scene.
		res.startCutInAnime_1 = CutIn("StartCutIn1");
		res.startCutInAnime_2 = CutIn("StartCutIn2");
		res.startCutInAnime_3 = CutIn("StartCutIn3");
		res.startCutInAnime_4 = CutIn("StartCutIn4");
		res.startCutInAnime_5 = CutIn("StartCutIn5");

		Scenes.Add<ExperienceCalculator>(Scenes.Obj("ExperienceCalculator"));

		PuzzleTimeController time = Scenes.Add<PuzzleTimeController>(Scenes.Obj("PuzzleTimeController"));
		// The camera sits at z -10, so the z values set the stacking. Cut-ins at -3 are in front
		// of the numbers at -2, and the panel background at 0.5 is in front of FeverBlack at 1.
		time.mySN = Number("TimeNumber", new Vector3(-2, 3.3f, -2));
		time.timeBarImage = Scenes.Picture("TimeBar");
		// UI positions are canvas pixels, and the canvas from MainCamera scales 0.01 a pixel. So
		// 380 is 3.8 units above the centre, and the fever gauge's -300 is 3 units below it.
		time.timeBarImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 380);
		time.timeRecovery = Scenes.Sprite("TimeRecovery");
		time.timeRecovery.transform.position = new Vector3(0, 3, -2);

		PuzzleFeverController fever = Scenes.Add<PuzzleFeverController>(Scenes.Obj("PuzzleFeverController"));
		fever.feverGaugeBar = Scenes.Picture("FeverGauge");
		fever.feverGaugeBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -300);
		fever.feverEffect = Scenes.Add<FeverEffect>(Scenes.Obj("FeverEffect"));
		fever.feverEffect.effect = Scenes.Sprite("FeverEffectAnime", fever.feverEffect.transform);
		fever.feverBlack = Scenes.Sprite("FeverBlack").GetComponent<SpriteRenderer>();
		fever.feverBlack.transform.position = new Vector3(0, 0, 1);
		fever.panelAreaBG = Scenes.Sprite("PanelAreaBG").GetComponent<SpriteRenderer>();
		fever.panelAreaBG.transform.position = new Vector3(0, -0.15f, 0.5f);

		PuzzleScoreDisplay score = Scenes.Add<PuzzleScoreDisplay>(Scenes.Obj("PuzzleScoreDisplay"));
		score.mySN = Number("ScoreNumber", new Vector3(0, 4.2f, -2));
		PuzzleChainDisplay chain = Scenes.Add<PuzzleChainDisplay>(Scenes.Obj("PuzzleChainDisplay"));
		chain.chainNumber = Number("ChainNumber", new Vector3(2, 3.3f, -2));

		// PuzzleSystem gets the same controller instances made above, not new ones.
		PuzzleSystem ps = Scenes.Add<PuzzleSystem>(Scenes.Obj("PuzzleSystem"));
		ps.puzzleTimeController = time;
		ps.puzzleFeverController = fever;
		ps.puzzleScoreDisplay = score;
		ps.puzzleChainDisplay = chain;
		ps.puzzleStartCutIn = Scenes.Add<PuzzleStartCutIn>(Scenes.Obj("PuzzleStartCutIn"));
		ps.puzzleTiles = Scenes.Obj("PuzzleTiles");
		ps.tilePrefab = TilePrefab();

		Button pause = Scenes.Btn("PauseBtn", null, null);
		// At the 0.01 canvas scale this is 2.6 units right and 5.2 up. That is inside the 5.68
		// half height of the default 1136-pixel screen.
		pause.GetComponent<RectTransform>().anchoredPosition = new Vector2(260, 520);
		PuzzlePauseAndResume pr = Scenes.Add<PuzzlePauseAndResume>(pause.gameObject);
		pr.myImage = pause.GetComponent<Image>();
		pr.pauseBlackObj = Scenes.Picture("PauseBlack").gameObject;
		pause.onClick.AddListener(pr.OnClick);
		// The retire button is a child of PauseBlack, so it shows and hides with it.
		Scenes.Btn("RetireBtn", pr.pauseBlackObj.transform, pr.OnClickRetire);

		// PuzzleDebug shares the instances that PuzzleSystem uses.
		PuzzleDebug debug = Scenes.Add<PuzzleDebug>(Scenes.Obj("PuzzleDebug"));
		debug.puzzleSystem = ps;
		debug.puzzleTimeController = time;
		debug.puzzleScoreDisplay = score;
		debug.puzzleFeverController = fever;
	}

	// A tile: its colour sprite, its character sprite (flies to the homing target once cleared), and the "hitPanel" taps hit.
	static GameObject TilePrefab ()
	{
		GameObject tile = Scenes.Sprite("Tile");
		Tile t = Scenes.Add<Tile>(tile);
		t.myTileSR = tile.GetComponent<SpriteRenderer>();
		// The character sprite sits 0.1 nearer the camera than the tile's colour sprite, so it
		// draws in front.
		t.myCharaSR = Scenes.Sprite("TileChara", tile.transform).GetComponent<SpriteRenderer>();
		t.myCharaSR.transform.localPosition = new Vector3(0, 0, -0.1f);
		Scenes.Add<FlyingMovement>(t.myCharaSR.gameObject);
		// The hit panel gets a 3D BoxCollider, not the BoxCollider2D that Scenes.Sprite gives
		// tappable sprites.
		Scenes.Obj("hitPanel", tile.transform).AddComponent<BoxCollider>();
		// The template is made only after its children and scripts are attached, so every copy
		// carries them.
		EngineHost.MakePrefab(tile);
		return tile;
	}

	static GameObject Prefab (string name)
	{
		GameObject go = Scenes.Obj(name);
		EngineHost.MakePrefab(go);
		return go;
	}

	static GameObject Locus (string name)
	{
		GameObject go = Scenes.Sprite(name);
		Scenes.Add<LocusController>(go);
		EngineHost.MakePrefab(go);
		return go;
	}

	// A start cut-in: hidden until PuzzleStartCutIn shows the main character's one, gone when its animation ends.
	static GameObject CutIn (string name)
	{
		GameObject go = Scenes.Sprite(name);
		// The cut-in sits at z -3, in front of the numbers at -2.
		go.transform.position = new Vector3(0, 0, -3);
		Scenes.Add<CutInAnimeDestroy>(go);
		go.SetActive(false);
		return go;
	}

	// A SpriteNumber with a placeholder sprite per digit and the comma.
	static SpriteNumber Number (string name, Vector3 position)
	{
		GameObject go = Scenes.Obj(name);
		go.transform.position = position;
		SpriteNumber sn = Scenes.Add<SpriteNumber>(go);
		// Only instance fields of type Sprite are set, each to the art named digit followed by the
		// field's name.
		foreach (FieldInfo f in typeof(SpriteNumber).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)) {
			if (f.FieldType == typeof(Sprite)) {
				f.SetValue(sn, Scenes.Art("digit" + f.Name));
			}
		}
		return sn;
	}
}
