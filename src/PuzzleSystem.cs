/*
 * Runs one round of a tile-rotation match puzzle on a grid of tile objects. Start waits for the
 * scene fade and the intro cut-in, picks the main and two sub characters, and builds a board that
 * has no ready-made group but does have at least one same-character group of three or more when
 * rotation is ignored. Pressing and releasing on the same tile rotates it and starts
 * TileConnectCheckStart. That coroutine flood-fills same-character neighbours that face the
 * matching direction, numbers each group of three or more in deleteTable, adds bomb groups, then
 * removes the groups one step at a time while updating chain, score, fever, time and experience.
 * Tiles then shift toward row 0, empty cells are refilled (sometimes with bombs), and the check
 * reruns until a pass removes nothing. isTileChecking blocks input and the time-over end while
 * this runs, and PuzzleEnd sends the totals whose reply OnComplete turns into the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Owns the tile grid and all per-pass match state; the referenced controllers handle time, fever,
/// score, chain display and the intro cut-in.
/// </summary>
public class PuzzleSystem : MonoBehaviour
{
	public PuzzleTimeController puzzleTimeController;
	public PuzzleFeverController puzzleFeverController;
	public PuzzleScoreDisplay puzzleScoreDisplay;
	public PuzzleChainDisplay puzzleChainDisplay;
	public PuzzleStartCutIn puzzleStartCutIn;

	/// <summary>
	/// Hit panel under the pointer at press time; it is cleared on every release and at PuzzleEnd.
	/// </summary>
	private GameObject targetTile;
	public GameObject puzzleTiles;
	public GameObject tilePrefab;

	/// <summary>
	/// Indexed [column, row]; a tile's resting position is x = FIRST_TILE_POS_X + i, y =
	/// FIRST_TILE_POS_Y - j. A null cell means a tile was removed and not yet refilled.
	/// </summary>
	public GameObject[,] tileSet;

	/// <summary>
	/// Character IDs for the round; every normal tile gets one of these three at random.
	/// </summary>
	private int mainChara;
	private int subCharaA;
	private int subCharaB;

	/// <summary>
	/// Per-cell mark for the current pass: 0 keeps the tile, a positive value is the group it is
	/// removed with (normal groups 1..N in scan order, bomb groups numbered after them). Init and
	/// TileAllReset fill it with 1 to clear the whole board through DeleteTile(-1).
	/// </summary>
	private int[,] deleteTable = new int[PuzzleParams.HORIZONTAL_TILE_NUM, PuzzleParams.VERTICAL_TILE_NUM];
	/// <summary>
	/// Per column, the dog-fight effect number taken from a removed tile, used for the effect shown
	/// on tiles rotated back in that column.
	/// </summary>
	private int[] callDogFightEffectNumber = new int[PuzzleParams.HORIZONTAL_TILE_NUM];

	private GameObject callDogFightEffect;

	/// <summary>
	/// While true each removed tile adds fever count twice; FeverCheckAndStart clears it when fever
	/// begins and the first tap outside fever sets it again.
	/// </summary>
	private bool feverCountDoubleAddFlag = true;

	/// <summary>
	/// Group numbers that came from Bomb_A or Bomb_B in this pass, so ChainSE can play the bomb
	/// sound for those steps instead of the panel sound.
	/// </summary>
	private List<int> bomb_A_DeleteCheckNumberList = new List<int>();
	private List<int> bomb_B_DeleteCheckNumberList = new List<int>();

	/// <summary>
	/// Counts the bomb-free passes in one chain to pick the chain voice; reset in ChainEnd.
	/// </summary>
	private int chainVoiceCount;

	void Awake()
	{
		
	}

	/// <summary>
	/// Startup sequence as a coroutine: score, items and timer are set up first, then it waits for
	/// the fade, one more second and the cut-in, so BGM, the board and the timer only start once
	/// the intro has finished.
	/// </summary>
	IEnumerator Start()
	{
		GoogleAnalyticsManager.SendLogScreenName("Puzzle");

		// Defers the setup below by one frame.
		yield return null;

		puzzleScoreDisplay.ScoreReset ();
		ItemUseCheck ();

		puzzleTimeController.TimeSetUp ();

		// Polls once per frame until the scene fade is over.
		while (FadeSceneChanger.Instance.isFade) {
			yield return null;
		}

		yield return new WaitForSeconds (1f);

		puzzleStartCutIn.CutInStart ();

		while (puzzleStartCutIn.isCutIn) {
			yield return null;
		}

		PuzzleStart ();
	}

	/// <summary>
	/// Applies each purchased item whose use count is above zero to its controller.
	/// </summary>
	void ItemUseCheck ()
	{
		if (GlobalParams.Instance.useItem_time > 0) {
			puzzleTimeController.ItemUse ();
		}
		if (GlobalParams.Instance.useItem_fever > 0) {
			puzzleFeverController.ItemUse ();
		}
	}

	/// <summary>
	/// Characters must be chosen before Init, because every tile sprite is drawn from mainChara,
	/// subCharaA and subCharaB.
	/// </summary>
	public void PuzzleStart()
	{
		AudioManager.Instance.PlayBGM (EnumData.BGM.game, true);
		UseCharaIdSetting ();
		
		Init ();
	}

	/// <summary>
	/// Draws three distinct IDs from 1..5 and keeps the first two that differ from mainCharacterID.
	/// At most one of the three can equal it, so both sub slots are always filled and all three IDs
	/// differ. Example: draws [4, 2, 5] with main 2 give subA 4 and subB 5.
	/// </summary>
	void UseCharaIdSetting()
	{
		int[] charaTypeArray = GetRandomNonDuplicateNumbers (5, 3);

		int[] subArray = new int[2];
		int subNum = 0;

		for (int i = 0; i < charaTypeArray.Length; i++) {
			if (charaTypeArray [i] != GlobalParams.Instance.mainCharacterID) {
				subArray [subNum] = charaTypeArray [i];
				subNum++;
			}
			// Stops after two sub IDs, so a third non-main draw is ignored.
			if (subNum >= subArray.Length) {
				break;
			}
		}

		mainChara = GlobalParams.Instance.mainCharacterID;
		subCharaA = subArray [0];
		subCharaB = subArray [1];

		Debug.Log ("main:" + mainChara + " subA:" + subCharaA + " subB:" + subCharaB);
	}

	/// <summary>
	/// Called from TimeOverCheck; clearing isPuzzlePlaying makes Update return early, so
	/// TimeOverCheck is not reached again after the end sequence starts.
	/// </summary>
	public void PuzzleEnd ()
	{
		AudioManager.Instance.StopBGM (2f);
		AudioManager.Instance.PlayVoice ((int)EnumData.Voice_Main.gameEnd, GlobalParams.Instance.mainCharacterID);
		AudioManager.Instance.PlaySE (EnumData.SE.end);
		
		PuzzleParams.Instance.isPuzzlePlaying = false;
		
		targetTile = null;

		GlobalParams.Instance.getScore = PuzzleParams.Instance.curScore;
		GlobalParams.Instance.getExp = ExperienceCalculator.Instance.GetTotalExp ();

		// Total score is raw score plus level bonus plus item bonus, e.g. 12000 + 500 + 1000 =
		// 13500; total exp adds only the item bonus exp to the raw exp.
		GlobalParams.Instance.getTotalScore = GlobalParams.Instance.getScore + GlobalParams.Instance.LvBonusScore() + GlobalParams.Instance.ItemBonusScore();
		GlobalParams.Instance.getTotalExp = GlobalParams.Instance.getExp + GlobalParams.Instance.ItemBonusExp ();

		var param = new SendParam();
		param.score = GlobalParams.Instance.getTotalScore.ToString();
		param.exp = GlobalParams.Instance.getTotalExp.ToString();
		param.chara_id = GlobalParams.Instance.mainCharacterID.ToString();
		param.battle_id = GlobalParams.Instance.battle_id.ToString();

		// Passes this gameObject and the method name OnComplete as the handler for the server
		// reply.
		APIConnectManager.Instance.Send(APINameData.PUZZLE_RESULT, param, gameObject, "OnComplete", false);
	}

	/// <summary>
	/// Parses the reply into battleResult, copies the totals into OideGlobal, and loads HighScore
	/// when is_high_score is above zero, otherwise Result.
	/// </summary>
	void OnComplete (string json)
	{
		APIConnectManager.Instance.battleResult = JsonUtility.FromJson<BattleResult>(json);

		OideGlobal.score = GlobalParams.Instance.getTotalScore;
		OideGlobal.score_today = APIConnectManager.Instance.battleResult.score_today;
		OideGlobal.score_week = APIConnectManager.Instance.battleResult.score_week;
		OideGlobal.score_all = APIConnectManager.Instance.battleResult.score_all;
		OideGlobal.isBattle = 1;
		
		if(APIConnectManager.Instance.battleResult.is_high_score > 0) {
			FadeSceneChanger.Instance.LoadScene("HighScore", true);
		} else {
			FadeSceneChanger.Instance.LoadScene("Result", true);
		}
	}

	/// <summary>
	/// Clears any previous board, stops a running check and builds a fresh grid. It then rerolls
	/// until nothing is removable straight away and StaleMateCheck finds a possible group, then
	/// drops the tiles in and starts the timer.
	/// </summary>
	public void Init()
	{
		// Marking every cell with 1 sends the whole old board through DeleteTile(-1); the table is
		// zeroed afterwards so the new board starts unmarked.
		if (tileSet != null) {
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					deleteTable [i, j] = 1;
				}
			}
			DeleteTile (-1);

			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					deleteTable [i, j] = 0;
				}
			}
		}

		PuzzleParams.Instance.isTileChecking = false;
		// Stopping by name works because the coroutine is always started with its name string.
		StopCoroutine("TileConnectCheckStart");

		InitTileSetting ();

		int checkResult = -1;
		bool deleteFlag = false;

		// checkResult starts at -1 so the body runs at least once. InitCheckDeleteAndSpawn gives
		// every cell a new random character, so the stalemate case with no marked cells also gets
		// a fresh board.
		while (checkResult != 0 || deleteFlag) {
			checkResult = AllTileCompareCheck ();
			if (checkResult > 0 || deleteFlag) {
				InitCheckDeleteAndSpawn ();
			}
			// Must run between the two checks, because both read isChecked and deleteTable and
			// expect them cleared.
			TileCheckReset ();

			deleteFlag = StaleMateCheck ();

			if (checkResult > 0) {
				// Logs that the board had groups removable from the first move.
				Debug.Log ("初手から消える物があります:" + checkResult);
			}
			if (deleteFlag) {
				// Logs that the board only had connections of two cells or fewer.
				Debug.Log ("２マス以下の繋がりしかありません:" + deleteFlag);
			}
		}

		FallTileStart ();

		AudioManager.Instance.PlaySE (EnumData.SE.horn);
		AudioManager.Instance.PlaySE (EnumData.SE.jump);
		
		PuzzleParams.Instance.isPuzzlePlaying = true;

		puzzleTimeController.TimeCountStart ();
	}

	/// <summary>
	/// Input and the time-over check run only while a round is playing and not paused.
	/// </summary>
	void Update()
	{
		if (! PuzzleParams.Instance.isPuzzlePlaying) {
			return;
		}
		if (PuzzleParams.Instance.isPuzzlePause) {
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			TapDown ();
		}
		if (Input.GetMouseButtonUp (0)) {
			TapUp ();
		}

		TimeOverCheck ();
	}

	/// <summary>
	/// The round does not end while a chain is resolving or fever is on; a time-over reached during
	/// a chain ends the round on the first frame after ChainEnd once fever is also off.
	/// </summary>
	void TimeOverCheck()
	{
		if (PuzzleParams.Instance.isTileChecking) {
			return;
		}
		if (PuzzleParams.Instance.isFeverTime) {
			return;
		}

		if (PuzzleParams.Instance.isPuzzleTimeOver) {
			PuzzleEnd ();
		}
	}

	/// <summary>
	/// The ray starts at z = -5 and runs 10 units along +z, which reaches tiles placed at z = -1;
	/// only colliders on objects named "hitPanel" are taken as targets.
	/// </summary>
	void TapDown()
	{
		if (PuzzleParams.Instance.isPuzzlePause) {
			return;
		}

		if(!targetTile && !PuzzleParams.Instance.isTileChecking){
			RaycastHit hit;
			Vector3 tapVec = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			tapVec.z = -5f; 
			if (Physics.Raycast (tapVec, Vector3.forward, out hit, 10f)) {
				if (hit.collider.gameObject.name == "hitPanel") {
					targetTile = hit.transform.gameObject;
				}
			}
		}
	}

	/// <summary>
	/// Rotates only when the release also lands on the pressed object, so a press that slides onto
	/// another tile does nothing.
	/// </summary>
	void TapUp()
	{
		if (targetTile && !PuzzleParams.Instance.isTileChecking) {
			RaycastHit hit;
			Vector3 tapVec = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			tapVec.z = -5f; 
			if (Physics.Raycast (tapVec, Vector3.forward, out hit, 10f)) {
				if (hit.transform.gameObject == targetTile) {

					AudioManager.Instance.PlaySE (EnumData.SE.panelroll);

					// The hit panel is a child; the Tile component sits on its parent.
					targetTile.transform.parent.gameObject.GetComponent<Tile> ().TileRotate ();

					// Counts a turn-up when the tile now reports the matching direction.
					if (targetTile.transform.parent.gameObject.GetComponent<Tile> ().IsMatchingDirection ()) {
						ExperienceCalculator.Instance.AddTurnUpNum (1);
					}

					ExperienceCalculator.Instance.AddTapNum (1);

					// Restores the double fever gain on the first tap after fever has ended.
					if (!PuzzleParams.Instance.isFeverTime) {
						feverCountDoubleAddFlag = true;
					}

					puzzleChainDisplay.SetChain (0, false);

					// Started by name so Init and ChainCheck can stop it by name.
					StartCoroutine ("TileConnectCheckStart");
				}
			}
			targetTile = null;
		}

	}

	/// <summary>
	/// One pass of match resolution. After any removal it is relaunched through ChainCheck, so a
	/// chain is a series of passes, each ending with a refilled and reset board; with no group it
	/// ends the chain at once.
	/// </summary>
	IEnumerator TileConnectCheckStart()
	{
		bool chainFlag = false;

		PuzzleParams.Instance.isTileChecking = true;

		int deleteCheckNumber = 0;

		bomb_A_DeleteCheckNumberList.Clear ();
		bomb_B_DeleteCheckNumberList.Clear ();

		// Normal groups get numbers 1..N and BombUseCheck appends bomb groups after them. Example:
		// two normal groups and one bomb facing the matching direction give cells marked 1, 2 and
		// 3 and a result of 3.
		deleteCheckNumber = AllTileCompareCheck ();

		deleteCheckNumber = BombUseCheck (deleteCheckNumber);

		if (deleteCheckNumber > 0) {
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				// Cleared so DeleteTile records the first removed tile of each column in this
				// pass.
				callDogFightEffectNumber [i] = 0;
			}
			
			// Waits until no tile is still rotating, so the tapped tile finishes turning before
			// anything is removed.
			while (RotateWaitCheck ()) {
				yield return new WaitForSeconds (0.1f);
			}

			ChainVoice ();

			// Groups are removed in number order, one chain step each, with 0.25 s before and 0.1
			// s after every step; bomb groups therefore come after all normal groups.
			for (int i = 0; i < deleteCheckNumber; i++) {
				puzzleChainDisplay.AddChain (1, true);
				ExperienceCalculator.Instance.AddChainNum (1);

				ChainSE (i+1);

				yield return new WaitForSeconds (0.25f);

				int deleteTileNum = DeleteTile (i + 1);

				AudioManager.Instance.PlaySE (EnumData.SE.flying);
				
				// deleteTileNum is the count removed in this step only, so each step feeds fever,
				// score and time separately.
				puzzleFeverController.AddFeverCount (deleteTileNum);

				if (feverCountDoubleAddFlag) {
					puzzleFeverController.AddFeverCount (deleteTileNum);
				}

				puzzleScoreDisplay.AddPanelScore (deleteTileNum);

				puzzleTimeController.AddTimeCount ();

				// Checked after every step because oneChaninMaxDeleteCount can grow with each
				// DeleteTile call.
				BombSpawnFlagCheck ();

				yield return new WaitForSeconds (0.1f);
			}

			// Fever is checked once, after all steps of the pass.
			FeverCheckAndStart ();

			// For each removed cell, surviving tiles from row j down to 0 in that column, which
			// FallTileSetting shifts next, are reset if they don't face the matching direction.
			// Each reset gives a turn-up and 100 points and shows the column's effect; a tile with
			// several removed cells below it is visited once for each.
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (deleteTable [i, j] > 0) {
						for (int k = j; k >= 0; k--) {
							if (tileSet [i, k] != null) {
								Tile rotateDirCheckTile = tileSet [i, k].GetComponent<Tile> ();
								if (!rotateDirCheckTile.IsMatchingDirection ()) {
									SetCallDogFightEffect (callDogFightEffectNumber [i]);

									GameObject settingCallDogFightEffect = Instantiate (callDogFightEffect, rotateDirCheckTile.transform.position, rotateDirCheckTile.transform.rotation) as GameObject;
									settingCallDogFightEffect.transform.parent = rotateDirCheckTile.transform;
									// The effect object is parented to the tile and destroyed
									// after one second.
									Destroy (settingCallDogFightEffect, 1f);

									rotateDirCheckTile.SetDirCount (0);
									rotateDirCheckTile.TileReRotate ();

									ExperienceCalculator.Instance.AddTurnUpNum (1);
									puzzleScoreDisplay.AddScore (100, true);
								}
							}
						}
					}
				}
			}

			// Order matters: compact existing tiles toward row 0, fill the emptied cells (where
			// bomb spawn flags are read), start the fall, then wait for it.
			FallTileSetting ();
			FallTileSpawn ();

			FallTileStart ();

			// isFallingTile is lowered by FallingFlagCheck once no tile is falling.
			while (PuzzleParams.Instance.isFallingTile) {
				yield return new WaitForSeconds (0.1f);
			}

			chainFlag = true;
		}

		ChainCheck (chainFlag);
	}

	/// <summary>
	/// TileCheckReset must run before the next pass: it rewrites tilePosInfo and names after the
	/// shift, which TileCompareCheck reads, and it clears bomb spawn flags that FallTileSpawn has
	/// already used.
	/// </summary>
	void ChainCheck(bool chainFlag)
	{
		TileCheckReset ();

		if (chainFlag) {
			StopCoroutine ("TileConnectCheckStart");
			StartCoroutine ("TileConnectCheckStart");
		} else {
			ChainEnd ();
		}
	}

	/// <summary>
	/// Reopens tap input and the time-over check that isTileChecking held back.
	/// </summary>
	void ChainEnd()
	{
		PuzzleParams.Instance.isTileChecking = false;

		chainVoiceCount = 0;
	}

	/// <summary>
	/// Bomb groups are checked first and count as a bomb use; otherwise the sound follows curCombo,
	/// with 1 to 4 each having their own and any other value (e.g. 7) playing panel05.
	/// </summary>
	void ChainSE (int delCheckNo)
	{
		if (bomb_A_DeleteCheckNumberList.Count > 0 && bomb_A_DeleteCheckNumberList.Contains (delCheckNo)) {
			AudioManager.Instance.PlaySE (EnumData.SE.bomb01);
			ExperienceCalculator.Instance.AddUseBombNum (1);
			return;
		}

		if (bomb_B_DeleteCheckNumberList.Count > 0 && bomb_B_DeleteCheckNumberList.Contains (delCheckNo)) {
			AudioManager.Instance.PlaySE (EnumData.SE.bomb02);
			AudioManager.Instance.PlaySE (EnumData.SE.jashin);
			ExperienceCalculator.Instance.AddUseBombNum (1);
			return;
		}

		switch (PuzzleParams.Instance.curCombo) {
		case 1:
			AudioManager.Instance.PlaySE (EnumData.SE.panel01);
			break;
		case 2:
			AudioManager.Instance.PlaySE (EnumData.SE.panel02);
			break;
		case 3:
			AudioManager.Instance.PlaySE (EnumData.SE.panel03);
			break;
		case 4:
			AudioManager.Instance.PlaySE (EnumData.SE.panel04);
			break;
		default:
			AudioManager.Instance.PlaySE (EnumData.SE.panel05);
			break;
		}
	}

	/// <summary>
	/// Called once per pass. A bomb voice replaces the chain voice and does not advance
	/// chainVoiceCount; otherwise the third bomb-free pass plays chain_3 and the sixth and later
	/// all play chain_6.
	/// </summary>
	void ChainVoice ()
	{
		if (PuzzleParams.Instance.bombUseVoice == 1) {
			AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.bombA, GlobalParams.Instance.mainCharacterID);

			return;
		} else if (PuzzleParams.Instance.bombUseVoice == 2) {
			AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.bombB, GlobalParams.Instance.mainCharacterID);

			return;
		} else {
			chainVoiceCount++;
			
			switch (chainVoiceCount) {
			case 1:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_1, GlobalParams.Instance.mainCharacterID);
				break;
			case 2:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_2, GlobalParams.Instance.mainCharacterID);
				break;
			case 3:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_3, GlobalParams.Instance.mainCharacterID);
				break;
			case 4:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_4, GlobalParams.Instance.mainCharacterID);
				break;
			case 5:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_5, GlobalParams.Instance.mainCharacterID);
				break;
			default:
				AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.chain_6, GlobalParams.Instance.mainCharacterID);
				break;
			}
		}
	}
	
	/// <summary>
	/// When fever starts, double fever gain is switched off and every tile not facing the matching
	/// direction has its direction count reset and is rotated back.
	/// </summary>
	void FeverCheckAndStart ()
	{
		if (puzzleFeverController.FeverStartCheck ()) {
			feverCountDoubleAddFlag = false;

			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (tileSet [i, j] != null) {
						Tile rotateDirCheckTile = tileSet [i, j].GetComponent<Tile> ();
						if (!rotateDirCheckTile.IsMatchingDirection ()) {
							rotateDirCheckTile.SetDirCount (0);
							rotateDirCheckTile.TileReRotate ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// No bomb flags are raised in a pass that used a bomb. Bomb_A is flagged once a single step in
	/// this pass removed five or more tiles; Bomb_B when curCombo is a multiple of 4, such as 4 or
	/// 8.
	/// </summary>
	void BombSpawnFlagCheck ()
	{
		if (PuzzleParams.Instance.bombUseFlag) {
			return;
		}

		if (PuzzleParams.Instance.oneChaninMaxDeleteCount >= 5) {
			PuzzleParams.Instance.bombSpawnFlag_A = true;
		}

		if (PuzzleParams.Instance.curCombo % 4 == 0) {
			PuzzleParams.Instance.bombSpawnFlag_B = true;
		}

	}

	/// <summary>
	/// True while any tile is still rotating; only called before removal, when every cell holds a
	/// tile.
	/// </summary>
	bool RotateWaitCheck ()
	{
		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				Tile rotateCheckTile = tileSet[i, j].GetComponent<Tile>();
				if (rotateCheckTile != null) {
					if (rotateCheckTile.IsRotateCheck ()) {
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// True while any tile is still falling; polled by FallingFlagCheck after the grid has been
	/// refilled.
	/// </summary>
	bool FallingWaitCheck ()
	{
		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				Tile fallingCheckTile = tileSet[i, j].GetComponent<Tile>();
				if (fallingCheckTile != null) {
					if (fallingCheckTile.IsFallingCheck ()) {
						return true;
					}
				}
			}
		}
		
		return false;

	}

	/// <summary>
	/// Every bomb tile that faces the matching direction becomes its own group, numbered after the
	/// normal groups. Bombs never join normal groups, because TileCompareCheck returns 0 for
	/// non-Normal tiles.
	/// </summary>
	int BombUseCheck (int delCheckNumber)
	{
		int checkNumber = delCheckNumber;

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				Tile bombCheckTile = tileSet [i, j].GetComponent<Tile> ();
				
				if (bombCheckTile.tileType != TileType.Normal && bombCheckTile.IsMatchingDirection()) {
					PuzzleParams.Instance.bombUseFlag = true;
					checkNumber++;
					UseBombDeleteTileSetting(tileSet[i, j], checkNumber);
					// The bomb's own cell always ends with its own group number, even if an
					// earlier bomb's area had already claimed it.
					deleteTable [i, j] = checkNumber;
				}
			}
		}

		return checkNumber;
	}

	/// <summary>
	/// Bomb_A claims every unmarked cell in its column and row, e.g. a bomb at (2, 3) covers column
	/// 2 and row 3. Bomb_B claims every unmarked cell whose tile sprite equals its own. Cells
	/// already marked keep their earlier number, so each cell is removed in one step only.
	/// </summary>
	void UseBombDeleteTileSetting(GameObject bombTile, int checkNumber)
	{
		Tile bombTileCheck = bombTile.GetComponent<Tile> ();

		int bombX = bombTileCheck.tilePosInfo_X;
		int bombY = bombTileCheck.tilePosInfo_Y;

		Tile deleteSettingCheck;

		if (bombTileCheck.tileType == TileType.Bomb_A) {
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (i == bombX || j == bombY) {
						deleteSettingCheck = tileSet [i, j].GetComponent<Tile> ();
						if (deleteTable [i, j] <= 0) {
							deleteTable [i, j] = checkNumber;
							if (tileSet [i, j] == bombTile) {
								deleteSettingCheck.SetDeleteEffect (PuzzleUsingResources.Instance.bomb_A_EffectPrefab);
							} else {
								deleteSettingCheck.SetDeleteEffect (PuzzleUsingResources.Instance.tileDeleteBomb_A_Prefab);
							}
						}
					}
				}
			}
			// Bomb_A sets voice 1 only if none is set, while Bomb_B always sets 2, so the Bomb_B
			// voice wins in a pass with both.
			if (PuzzleParams.Instance.bombUseVoice < 1) {
				PuzzleParams.Instance.bombUseVoice = 1;
			}
			bomb_A_DeleteCheckNumberList.Add (checkNumber);
		} else if (bombTileCheck.tileType == TileType.Bomb_B) {
			// Compares the tile background sprite, not the character sprite; FallTileSpawn gives
			// Bomb_B the tile sprite of a random round character, so it claims tiles whose tile
			// sprite came from that character.
			Sprite targetSprite = bombTileCheck.myTileSR.sprite;
			Sprite compareSprite;

			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					deleteSettingCheck = tileSet [i, j].GetComponent<Tile> ();
					if (deleteTable [i, j] <= 0) {
						compareSprite = deleteSettingCheck.myTileSR.sprite;
						if (targetSprite == compareSprite) {
							deleteTable [i, j] = checkNumber;
							if (tileSet [i, j] == bombTile) {
								deleteSettingCheck.SetDeleteEffect (PuzzleUsingResources.Instance.bomb_B_EffectPrefab);
							} else {
								deleteSettingCheck.SetDeleteEffect (PuzzleUsingResources.Instance.tileDeleteBomb_B_Prefab);
							}
						}
					}
				}
			}
			bomb_B_DeleteCheckNumberList.Add (checkNumber);
			PuzzleParams.Instance.bombUseVoice = 2;
		}

	}

	/// <summary>
	/// Same scan as AllTileCompareCheck but ignoring tile direction: returns true when no
	/// same-character group of three or more exists at all. Marks are cleared before returning.
	/// </summary>
	bool StaleMateCheck ()
	{
		bool result = false;

		Tile checkTile;
		int checkResult = 0;
		int checkNumber = 0;

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				if (tileSet [i, j] != null) {
					checkTile = tileSet [i, j].GetComponent<Tile> ();
					if (!checkTile.isChecked) {
						checkNumber++;
						checkResult = TileCompareCheck (tileSet [i, j], checkNumber, true);

						// A group below three is unmarked and its number given back, so the group
						// numbers stay consecutive.
						if (checkResult < 3) {
							checkNumber--;
							TileCompareCheck (tileSet [i, j], -1, false);
						}
					}
				}
			}
		}

		if (checkNumber == 0) {
			result = true;
		}

		TileCheckReset ();

		return result;
	}

	/// <summary>
	/// Scans column by column and starts a fill from each tile not yet visited. It returns the
	/// number of groups of three or more facing the matching direction, each numbered in
	/// deleteTable; smaller groups are unmarked again.
	/// </summary>
	int AllTileCompareCheck()
	{
		Tile checkTile;
		int checkResult = 0;
		int checkNumber = 0;

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				if (tileSet [i, j] != null) {
					checkTile = tileSet [i, j].GetComponent<Tile> ();
					if (!checkTile.isChecked) {
						checkNumber++;
						checkResult = TileCompareCheck (tileSet [i, j], checkNumber);

						if (checkResult < 3) {
							checkNumber--;
							TileCompareCheck (tileSet [i, j], -1, false);
						}
					}
				}
			}
		}

		// Reset here so BombUseCheck, which runs after this, decides the voice for the pass fresh.
		PuzzleParams.Instance.bombUseVoice = 0;

		return checkNumber;
	}

	/// <summary>
	/// Recursive four-way flood fill over tiles with the same character sprite; it returns the
	/// group size and writes checkNumber into each cell. With checkNumber -1 it instead walks a
	/// marked group and sets its cells back to 0. Example: three equal tiles at (0,0), (1,0), (2,0)
	/// started from (0,0) return 1 + (1 + 1) = 3.
	/// </summary>
	int TileCompareCheck (GameObject checkTile, int checkNumber, bool staleMateCheck = false) {

		if (checkTile == null) {
			return 0;
		}

		Tile checkingTile = checkTile.GetComponent<Tile> ();

		int tilePosX = checkingTile.tilePosInfo_X;
		int tilePosY = checkingTile.tilePosInfo_Y;

		// Bomb tiles are neither counted nor marked, so they break groups.
		if (checkingTile.tileType != TileType.Normal) {
			return 0;
		}

		// In clear mode a visited tile is entered again only while it still carries a number;
		// clearing sets it to 0, so the recursion ends.
		if (checkingTile.isChecked) {
			if (checkNumber == -1) {
				if (deleteTable [tilePosX, tilePosY] == 0) {
					return 0;
				}
			} else {
				return 0;
			}
		} else {
			checkingTile.isChecked = true;
		}

		// In normal mode a tile not facing the matching direction is flagged visited but neither
		// counted nor marked, which splits the group at that tile.
		if (!staleMateCheck) {
			if (!checkingTile.IsMatchingDirection ()) {
				return 0;
			}
		}

		Sprite checkSp = checkingTile.myCharaSR.sprite;

		if (checkNumber == -1) {
			deleteTable [tilePosX, tilePosY] = 0;
		} else {
			deleteTable [tilePosX, tilePosY] = checkNumber;
		}

		int connectNum = 1;

		Tile compareTile;
		Sprite compareSp;
		
		if (tilePosX > 0 && tileSet [tilePosX - 1, tilePosY] != null) {
			compareTile = tileSet [tilePosX - 1, tilePosY].GetComponent<Tile> ();
			compareSp = compareTile.myCharaSR.sprite;
			
			if (checkSp.Equals (compareSp)) {
				connectNum += TileCompareCheck (compareTile.gameObject, checkNumber, staleMateCheck);
			}
		}
		if (tilePosX < PuzzleParams.HORIZONTAL_TILE_NUM - 1 && tileSet [tilePosX + 1, tilePosY] != null) {
			compareTile = tileSet [tilePosX + 1, tilePosY].GetComponent<Tile> ();
			compareSp = compareTile.myCharaSR.sprite;
			
			if (checkSp.Equals (compareSp)) {
				connectNum += TileCompareCheck (compareTile.gameObject, checkNumber, staleMateCheck);
			}
		}
		if (tilePosY > 0 && tileSet [tilePosX, tilePosY - 1] != null) {
			compareTile = tileSet [tilePosX, tilePosY - 1].GetComponent<Tile> ();
			compareSp = compareTile.myCharaSR.sprite;
			
			if (checkSp.Equals (compareSp)) {
				connectNum += TileCompareCheck (compareTile.gameObject, checkNumber, staleMateCheck);
			}
		}		
		if (tilePosY < PuzzleParams.VERTICAL_TILE_NUM - 1 && tileSet[tilePosX, tilePosY+1] != null) {
			compareTile = tileSet [tilePosX, tilePosY + 1].GetComponent<Tile> ();
			compareSp = compareTile.myCharaSR.sprite;
			
			if (checkSp.Equals (compareSp)) {
				connectNum += TileCompareCheck (compareTile.gameObject, checkNumber, staleMateCheck);
			}
		}

		return connectNum;
	}

	/// <summary>
	/// Builds a full grid of new tiles. Each one's resting place is set with SetFallPos, while its
	/// start position is shifted by FIRST_TILE_POS_Y_INIT_DIFFERENCE so FallTileStart moves it into
	/// place.
	/// </summary>
	void InitTileSetting ()
	{
		GameObject[,] tileArray = new GameObject[PuzzleParams.HORIZONTAL_TILE_NUM, PuzzleParams.VERTICAL_TILE_NUM];

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				tileArray [i, j] = Instantiate (tilePrefab, Vector3.back, Quaternion.Euler (Vector3.zero)) as GameObject;
				tileArray [i, j].transform.position = new Vector3 ((PuzzleParams.FIRST_TILE_POS_X + 1f * i), PuzzleParams.FIRST_TILE_POS_Y + -1f * j + PuzzleParams.FIRST_TILE_POS_Y_INIT_DIFFERENCE, 	-1f);
				tileArray [i, j].name = "Tile_" + i + "_" + j;

				tileArray [i, j].GetComponent<Tile> ().SetHomingTarget (PuzzleParams.Instance.homingTargetObject);
				tileArray [i, j].GetComponent<Tile> ().TileResetUp ();
				tileArray [i, j].GetComponent<Tile> ().SetTilePosInfo (i, j);
				tileArray [i, j].GetComponent<Tile> ().SetFallPos (new Vector3 ((PuzzleParams.FIRST_TILE_POS_X + 1f * i), PuzzleParams.FIRST_TILE_POS_Y + -1f * j, 	-1f));
				tileArray [i, j].GetComponent<Tile> ().SetDeleteEffect (PuzzleUsingResources.Instance.tileDeletePrefab);
				
				// The integer overload returns 0, 1 or 2, so each of the three characters is drawn
				// with equal chance.
				int randomCharaIndex = Random.Range (0, 3);

				if (randomCharaIndex == 0) {
					tileArray [i, j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
					tileArray [i, j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
					tileArray [i, j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
					tileArray [i, j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
				} else if (randomCharaIndex == 1) {
					tileArray [i, j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaA));
					tileArray [i, j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaA));
					tileArray [i, j].GetComponent<Tile>().SetmyDogFightEffect(subCharaA);
					tileArray [i, j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaA));
				} else if (randomCharaIndex == 2) {
					tileArray [i, j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaB));
					tileArray [i, j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaB));
					tileArray [i, j].GetComponent<Tile>().SetmyDogFightEffect(subCharaB);
					tileArray [i, j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaB));
				} else {
					tileArray [i, j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
					tileArray [i, j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
					tileArray [i, j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
					tileArray [i, j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
				}

				tileArray [i, j].transform.parent = puzzleTiles.transform;
			}
		}

		tileSet = tileArray;
	}

	/// <summary>
	/// Destroys the marked tiles and fills their cells. It then puts every cell, kept tiles
	/// included, back at its start position with a new random character, which is why a reroll can
	/// change the whole board.
	/// </summary>
	void InitCheckDeleteAndSpawn ()
	{
		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				if (deleteTable [i, j] > 0) {
					Destroy (tileSet [i, j]);
				}
			}
		}

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				if (deleteTable [i, j] > 0) {
					tileSet [i, j] = null;
				}
			}
		}

		for(int i=0;i<PuzzleParams.HORIZONTAL_TILE_NUM;i++)
		{
			for(int j=0;j<PuzzleParams.VERTICAL_TILE_NUM;j++)
			{
				if(tileSet[i,j] == null)
				{
					tileSet[i,j] = Instantiate(tilePrefab, Vector3.back, Quaternion.Euler(Vector3.zero)) as GameObject;
				}

				tileSet[i,j].GetComponent<Tile>().isChecked = false;

				tileSet[i,j].transform.position = new Vector3 ((PuzzleParams.FIRST_TILE_POS_X + 1f*i), PuzzleParams.FIRST_TILE_POS_Y + -1f*j+ PuzzleParams.FIRST_TILE_POS_Y_INIT_DIFFERENCE, -1f);
				tileSet[i,j].name = "Tile_" + i + "_" + j;

				tileSet[i,j].GetComponent<Tile>().SetHomingTarget(PuzzleParams.Instance.homingTargetObject);
				tileSet[i,j].GetComponent<Tile>().TileResetUp();
				tileSet[i,j].GetComponent<Tile>().SetTilePosInfo(i, j);
				tileSet[i,j].GetComponent<Tile>().SetFallPos(new Vector3((PuzzleParams.FIRST_TILE_POS_X+1f*i), PuzzleParams.FIRST_TILE_POS_Y + -1f*j,-1f));
				tileSet[i,j].GetComponent<Tile>().SetDeleteEffect(PuzzleUsingResources.Instance.tileDeletePrefab);
				
				int randomCharaIndex = Random.Range (0, 3);
				if (randomCharaIndex == 0) {
					tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
					tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
					tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
					tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
				} else if (randomCharaIndex == 1) {
					tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaA));
					tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaA));
					tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(subCharaA);
					tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaA));
				} else if (randomCharaIndex == 2) {
					tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaB));
					tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaB));
					tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(subCharaB);
					tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaB));
				} else {
					tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
					tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
					tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
					tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
				}

				tileSet[i,j].transform.parent = puzzleTiles.transform;
			}
		}
	}

	/// <summary>
	/// Clears the whole board now and respawns it after 1.5 s. isFallingTile is raised at once and
	/// only lowered by FallingFlagCheck after the respawned tiles have fallen.
	/// </summary>
	public void TileAllReset ()
	{
		PuzzleParams.Instance.isFallingTile = true;

		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				tileSet [i, j].GetComponent<Tile>().ResetFallStart (false);
				deleteTable [i, j] = 1;
			}
		}
		DeleteTile (-1);

		Invoke ("TileAllReset_Respawn", 1.5f);
	}

	/// <summary>
	/// FallTileSpawn runs while deleteTable is still all 1 from TileAllReset; TileCheckReset
	/// afterwards clears it before the same reroll loop as Init.
	/// </summary>
	void TileAllReset_Respawn ()
	{
		FallTileSpawn (true);
		TileCheckReset ();
		int checkResult = -1;
		bool deleteFlag = false;
		
		while (checkResult != 0 || deleteFlag) {
			checkResult = AllTileCompareCheck ();
			if (checkResult > 0 || deleteFlag) {
				InitCheckDeleteAndSpawn ();
			}
			TileCheckReset ();
			
			deleteFlag = StaleMateCheck ();
			
			if (checkResult > 0) {
				Debug.Log ("初手から消える物があります:" + checkResult);
			}
			if (deleteFlag) {
				Debug.Log ("２マス以下の繋がりしかありません:" + deleteFlag);
			}
		}

		AudioManager.Instance.PlaySE (EnumData.SE.jump);
		
		FallTileStart ();
	}

	/// <summary>
	/// Counts the marked cells; FallTileSpawn uses it as the number of empty cells to place bombs
	/// among.
	/// </summary>
	int DeleteTargetNum()
	{
		int deleteTargetNum = 0;
		for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
			for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
				if (deleteTable [i, j] > 0) {
					deleteTargetNum++;
				}
			}
		}

		return deleteTargetNum;
	}

	/// <summary>
	/// With a negative number it removes every marked cell at once with no effects. With a group
	/// number it removes that group, spawning each tile's delete effect. Either way it counts the
	/// removed tiles and raises oneChaninMaxDeleteCount.
	/// </summary>
	int DeleteTile(int deleteNumber=-1)
	{
		int deleteTileNum = 0;

		if (deleteNumber < 0) {
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (deleteTable [i, j] > 0) {
						if (tileSet [i, j] != null) {
							// In this mode the last removed tile of a column sets the column's
							// effect number.
							callDogFightEffectNumber [i] = tileSet [i, j].GetComponent<Tile> ().myDogFightEffectNumber;
							
							Destroy (tileSet [i, j]);
						}
					}
				}
			}
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (deleteTable [i, j] > 0) {
						PuzzleParams.Instance.oneChaninTotalDeleteCount++;
						deleteTileNum++;
						
						tileSet [i, j] = null;
					}
				}
			}
		} else {
			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				// Only the first removed tile in each column starts homing with true.
				bool homingStart = true;
				
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (deleteTable [i, j] == deleteNumber) {
						tileSet [i, j].GetComponent<Tile> ().SpawnDeleteEffect ();
						tileSet [i, j].GetComponent<Tile> ().HomingStart (homingStart);
						
						// The first tile removed in a column during this pass sets the number;
						// later groups in the same pass keep it.
						if (callDogFightEffectNumber [i] == 0) {
							callDogFightEffectNumber [i] = tileSet [i, j].GetComponent<Tile> ().myDogFightEffectNumber;
						}
						
						Destroy (tileSet [i, j]);
						
						homingStart = false;
					}
				}
			}

			for (int i = 0; i < PuzzleParams.HORIZONTAL_TILE_NUM; i++) {
				for (int j = 0; j < PuzzleParams.VERTICAL_TILE_NUM; j++) {
					if (deleteTable [i, j] == deleteNumber) {
						PuzzleParams.Instance.oneChaninTotalDeleteCount++;
						deleteTileNum++;
						
						tileSet [i, j] = null;
					}
				}
			}
		}

		// Largest single removal since the last TileCheckReset, e.g. steps removing 3 then 6 tiles
		// leave 6.
		if (PuzzleParams.Instance.oneChaninMaxDeleteCount < deleteTileNum) {
			PuzzleParams.Instance.oneChaninMaxDeleteCount = deleteTileNum;
		}

		return deleteTileNum;
	}

	/// <summary>
	/// Numbers 1 to 5 choose their own prefab; any other value, including 0, falls back to prefab
	/// 1.
	/// </summary>
	void SetCallDogFightEffect (int effNum)
	{
		if (effNum == 1) {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_1;
		} else if (effNum == 2) {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_2;
		} else if (effNum == 3) {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_3;
		} else if (effNum == 4) {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_4;
		} else if (effNum == 5) {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_5;
		} else {
			callDogFightEffect = PuzzleUsingResources.Instance.dogFightPrefab_1;
		}
	}

	/// <summary>
	/// Moves tiles toward row 0 into empty cells, one step at a time, and restarts the column after
	/// each move. Example: column [null, A, null, B] becomes [A, null, null, B], then [A, null, B,
	/// null], then [A, B, null, null]. Only the fall target and name change here; tilePosInfo is
	/// fixed later by TileCheckReset.
	/// </summary>
	void FallTileSetting()
	{
		for(int i=0;i<PuzzleParams.HORIZONTAL_TILE_NUM;i++)
		{
			for(int j=1;j<PuzzleParams.VERTICAL_TILE_NUM;j++)
			{
				if(tileSet[i, j-1] == null && tileSet[i, j] != null)
				{
					GameObject tempTile = tileSet[i, j];
					tempTile.GetComponent<Tile>().SetFallPos(new Vector3((PuzzleParams.FIRST_TILE_POS_X+1f*i), PuzzleParams.FIRST_TILE_POS_Y + -1f*(j-1),-1f));
					tempTile.name = "Tile_" + i + "_" + (j-1);
					
					tileSet[i,j-1] = tempTile;
					tileSet[i,j] = null;
					
					// Set to 0 so the loop's increment restarts the column scan at 1.
					j = 0;
				}
			}
		}
	}

	/// <summary>
	/// Picks getNum distinct values from 1..max by selection sampling, clamping getNum to max, then
	/// shuffles them. Example: max 5, getNum 3, with draws failing at 5 and 4: at 3 the chance is
	/// 3/3, so 3, 2 and 1 are taken.
	/// </summary>
	int[] GetRandomNonDuplicateNumbers(int max, int getNum)
	{
		if (getNum > max) {
			getNum = max;
		}

		int[] result = new int[getNum];
		
		int consider_N = getNum;
		int[] consider_set = new int[max];
		for (int i = 0; i < consider_set.Length; i++) {
			consider_set [i] = i + 1;
		}
		
		for(int index_M = consider_set.Length; index_M > 0; index_M--)
		{
			// The chance reaches 1 when the values still needed equal the candidates left, so the
			// result is always filled.
			float prob = (float)consider_N / (float)index_M;
			
			if(Random.value <= prob)
			{
				consider_N--;
				// Fills from the back, which puts the chosen values in ascending order before the
				// shuffle.
				result[consider_N] = consider_set[index_M -1];
				
				if(consider_N == 0) {
					break;
				}
			}
		}
		
		// Swaps each position with a random one to mix that ascending order.
		for(int i=0;i<result.Length;i++)
		{
			int temp = result[i];
			
			int randomIndex = Random.Range(0, result.Length);
			result[i] = result[randomIndex];
			result[randomIndex] = temp;
		}

		return result;
	}

	/// <summary>
	/// Fills each empty cell with a new tile that starts below the grid and falls to its cell. Bomb
	/// spawn flags turn the chosen empty cells into Bomb_A or Bomb_B, and isReset picks TileResetUp
	/// over TileSetUp(false) for normal tiles.
	/// </summary>
	void FallTileSpawn(bool isReset=false)
	{
		int bomb_A_Index = 0;
		int bomb_B_Index = 0;

		int countDeleteTile = 0;

		if (PuzzleParams.Instance.bombSpawnFlag_A || PuzzleParams.Instance.bombSpawnFlag_B) {
			// Example: 6 empty cells and the draw [4, 2] put Bomb_A in the 4th empty cell found
			// and Bomb_B in the 2nd, counting column by column.
			int[] numberSet = GetRandomNonDuplicateNumbers (DeleteTargetNum (), 2);

			if(PuzzleParams.Instance.bombSpawnFlag_A) {
				bomb_A_Index = numberSet[0];
			}
			if(PuzzleParams.Instance.bombSpawnFlag_B) {
				bomb_B_Index = numberSet[1];
			}
		}

		for(int i=0;i<PuzzleParams.HORIZONTAL_TILE_NUM;i++)
		{
			int spawnOffset=0;
			int randomCharaIndex = 0;
			
			for(int j=0;j<PuzzleParams.VERTICAL_TILE_NUM;j++)
			{
				if(tileSet[i, j] == null)
				{
					countDeleteTile++;

					// spawnOffset counts the cells already filled in this column, so new tiles
					// start one unit apart below y = -3.15.
					Vector3 spawnPos = new Vector3( (PuzzleParams.FIRST_TILE_POS_X + 1f*i), -3.15f + -1f*(spawnOffset), 0f);
					tileSet[i,j] = Instantiate(tilePrefab, spawnPos+Vector3.back, Quaternion.Euler(Vector3.zero)) as GameObject;
					tileSet[i,j].GetComponent<Tile>().SetFallPos(new Vector3((PuzzleParams.FIRST_TILE_POS_X+1f*i), PuzzleParams.FIRST_TILE_POS_Y + -1f*j,-1f));
					tileSet[i,j].GetComponent<Tile>().SetTilePosInfo(i, j);
					tileSet[i,j].name = "Tile_" + i + "_" + j;
					
					tileSet[i,j].GetComponent<Tile>().SetDeleteEffect(PuzzleUsingResources.Instance.tileDeletePrefab);

					// countDeleteTile is already 1 at the first empty cell, so an index left at 0
					// never places a bomb.
					if(countDeleteTile == bomb_A_Index) {
						tileSet[i,j].GetComponent<Tile>().SetTileType(TileType.Bomb_A);
						tileSet[i,j].GetComponent<Tile>().TileSetUp(true);
						
						tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetBombSprite((int)TileType.Bomb_A));
						// Bomb_A always uses tile sprite 0.
						tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(0));

					} else if(countDeleteTile == bomb_B_Index){
						tileSet[i,j].GetComponent<Tile>().SetTileType(TileType.Bomb_B);
						tileSet[i,j].GetComponent<Tile>().TileSetUp(true);
						
						tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetBombSprite((int)TileType.Bomb_B));
						
						randomCharaIndex = Random.Range(0, 3);
						if(randomCharaIndex == 0) {
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
						} else if(randomCharaIndex == 1) {
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaA));
						} else if(randomCharaIndex == 2) {
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaB));
						} else {
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
						}
					} else {
						tileSet[i,j].GetComponent<Tile>().SetHomingTarget(PuzzleParams.Instance.homingTargetObject);
						
						if(isReset) {
							tileSet[i,j].GetComponent<Tile>().TileResetUp();
						} else {
							tileSet[i,j].GetComponent<Tile>().TileSetUp(false);
						}
						
						tileSet[i,j].GetComponent<Tile>().SetTileType(TileType.Normal);
						
						randomCharaIndex = Random.Range(0, 3);
						if(randomCharaIndex == 0) {
							tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
							tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
							tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
						} else if(randomCharaIndex == 1) {
							tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaA));
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaA));
							tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(subCharaA);
							tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaA));
						} else if(randomCharaIndex == 2) {
							tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(subCharaB));
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(subCharaB));
							tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(subCharaB);
							tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(subCharaB));
						} else {
							tileSet[i,j].GetComponent<Tile>().SetCharaSprite(PuzzleUsingResources.Instance.GetCharacterSprite(mainChara));
							tileSet[i,j].GetComponent<Tile>().SetTileSprite(PuzzleUsingResources.Instance.GetTileSprite(mainChara));
							tileSet[i,j].GetComponent<Tile>().SetmyDogFightEffect(mainChara);
							tileSet[i,j].GetComponent<Tile>().SetFlyingLocus(PuzzleUsingResources.Instance.GetFlyingLocusEffect(mainChara));
						}
					}
					
					tileSet[i,j].transform.parent = puzzleTiles.transform;
					
					spawnOffset++;
				}
			}
		}
	}

	/// <summary>
	/// Starts every tile's fall and restarts the single poller that tracks when all have landed.
	/// </summary>
	void FallTileStart()
	{
		for(int i=0;i<PuzzleParams.HORIZONTAL_TILE_NUM;i++)
		{
			for(int j=0;j<PuzzleParams.VERTICAL_TILE_NUM;j++)
			{
				if(tileSet[i,j] != null){
					tileSet[i,j].GetComponent<Tile>().TileFallStart();
				}
			}
		}

		// Stopping first keeps only one FallingFlagCheck running.
		StopCoroutine("FallingFlagCheck");
		StartCoroutine ("FallingFlagCheck");
	}

	IEnumerator FallingFlagCheck ()
	{
		PuzzleParams.Instance.isFallingTile = true;

		while (FallingWaitCheck ()) {
			yield return new WaitForSeconds (0.1f);
		}

		PuzzleParams.Instance.isFallingTile = false;
	}

	/// <summary>
	/// Prepares the board for a new check: clears per-pass counters, visit flags, deleteTable and
	/// bomb flags. It rewrites each tile's position info and name from its current cell, which
	/// TileCompareCheck relies on after tiles have moved.
	/// </summary>
	void TileCheckReset ()
	{
		PuzzleParams.Instance.oneChaninTotalDeleteCount = 0;
		PuzzleParams.Instance.oneChaninMaxDeleteCount = 0;

		for(int i=0;i<PuzzleParams.HORIZONTAL_TILE_NUM;i++)
		{
			for(int j=0;j<PuzzleParams.VERTICAL_TILE_NUM;j++)
			{
				if(tileSet[i,j] != null){
					tileSet[i,j].GetComponent<Tile>().isChecked = false;
					tileSet[i,j].GetComponent<Tile>().SetTilePosInfo(i, j);
					tileSet[i,j].name = "Tile_" + i + "_" + j;
				}
				deleteTable[i,j] = 0;
			}
		}

		PuzzleParams.Instance.bombUseFlag = false;
		PuzzleParams.Instance.bombSpawnFlag_A = false;
		PuzzleParams.Instance.bombSpawnFlag_B = false;
	}
}
