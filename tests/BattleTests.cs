/*
 * These tests play whole battles against the test server. Home logs in with seed 7 and an edited
 * first user, then walks past the opening dialogs. Battle goes on from there into PuzzleGame and
 * waits until the board has settled. Lay then overwrites the live board tile by tile, Groups and
 * Count read it back, and End forces time-up. Each test can thus set up a position, tap, and check
 * score, combo, fever, clock and what reaches the server. Until is the loop that runs frames
 * toward a condition, bounded at 900.
 */
using System;
using UnityEngine;
using Xunit;

// A battle: Play, the round and the rules it rests on, pause, the debug panel, HighScore, Result, the name entry.
public class BattleTests
{
	/// <summary>
	/// Both are fetched on every use rather than kept, so a test always gets the objects of the
	/// scene running now; ps scans the scene each time.
	/// </summary>
	static PuzzleParams pp { get { return PuzzleParams.Instance; } }
	static PuzzleSystem ps { get { return UnityEngine.Object.FindObjectOfType<PuzzleSystem>(); } }

	// Home for a user with this name, a score and an exp item, this exp and best, past the presents and the notice.
	static Host Home (string name = "none", int exp = 0, int best = 0)
	{
		// Seed 7 fixes the board that TheRound test relies on. The first user is edited after the
		// consent tap and before TitleBG is tapped. The two PresentBtnClose taps close one dialog
		// each, with 2 seconds given to each.
		Host h = Play.Start("--seed", "7");
		h.Command("tap KiyakuBtn");
		h.Command("wait 2");
		User u = h.server.users[0];
		u.name = name;
		u.items[2] = u.items[3] = 1;
		u.exp[1] = exp;
		u.bestAll = best;
		u.isFirst = 0;
		h.Command("tap TitleBG");
		h.Command("wait 3");
		h.Command("tap PresentBtnClose");
		h.Command("wait 2");
		h.Command("tap PresentBtnClose");
		h.Command("wait 2");
		h.Command("click WebViewCloseBtn");
		return h;
	}

	// Play in mode 1; back once the board has fallen in.
	static Host Battle (string name = "none", int exp = 0, int best = 0)
	{
		Host h = Home(name, exp, best);
		// The first tap opens the preparation panel, where items are picked, as PrepBtnScore shows
		// in the first test; the second tap starts the battle.
		h.Command("tap HomeBtnPlay");
		h.Command("tap HomeBtnPlay");
		Until(() => pp != null && pp.isPuzzlePlaying && !pp.isFallingTile);
		return h;
	}

	static void Until (Func<bool> done)
	{
		// At most 900 frames run, so a condition that is never met fails the assert instead of
		// hanging the test.
		for (int i = 0; i < 900 && !done(); i++) {
			EngineHost.Step();
		}
		Assert.True(done());
	}

	// Ends the round now with this score; the result is sent and the next scene loads.
	static void End (Host h, int score)
	{
		pp.curScore = score;
		// Leaving 0.01 s lets the clock run out on the next frames. The 4 s cover the time-up, the
		// sent result and the load of HighScore or Result.
		pp.timeCount = 0.01f;
		h.Command("wait 4");
	}

	// Lays the board row by row (row 0 on top): 1-5 a character facing up, a-e one a quarter off (a tap turns it up),
	// X a bomb A and Y a bomb B (colour 1), both a quarter off and, as the refill lays them, with no homing target.
	static void Lay (params string[] rows)
	{
		PuzzleUsingResources res = PuzzleUsingResources.Instance;
		for (int y = 0; y < 5; y++) {
			for (int x = 0; x < 5; x++) {
				// 'c' gives id 3 with dirCount 3, so the tile is laid at 270 degrees. '4' gives id
				// 4 facing up. 'X' gives Bomb_A with id 1 and dirCount 3.
				char c = rows[y][x];
				Tile t = ps.tileSet[x, y].GetComponent<Tile>();
				int type = c == 'X' ? TileType.Bomb_A : c == 'Y' ? TileType.Bomb_B : TileType.Normal;
				int id = char.IsDigit(c) ? c - '0' : type != TileType.Normal ? 1 : c - 'a' + 1;
				t.SetTileType(type);
				t.SetCharaSprite(type == TileType.Normal ? res.GetCharacterSprite(id) : res.GetBombSprite(type));
				t.SetTileSprite(res.GetTileSprite(id));
				t.SetDirCount(char.IsDigit(c) ? 0 : 3);
				if (type != TileType.Normal) t.SetHomingTarget(null);
				t.transform.eulerAngles = new Vector3(0, 0, t.dirCount * 90);
			}
		}
	}

	// Groups of three or more same-character tiles facing up: what a tap would clear.
	static int Groups ()
	{
		// seen is shared by all fills, so a cell joins at most one group and each group is counted
		// once, from its first cell in row order. A fill stops at the edge, at a bomb, at a turned
		// tile or at a different character sprite.
		bool[,] seen = new bool[5, 5];
		Func<int, int, Sprite, int> fill = null;
		fill = (x, y, sp) => {
			if (x < 0 || y < 0 || x > 4 || y > 4 || seen[x, y]) return 0;
			Tile t = ps.tileSet[x, y].GetComponent<Tile>();
			if (t.tileType != TileType.Normal || t.dirCount != 0 || t.myCharaSR.sprite != sp) return 0;
			seen[x, y] = true;
			return 1 + fill(x - 1, y, sp) + fill(x + 1, y, sp) + fill(x, y - 1, sp) + fill(x, y + 1, sp);
		};
		int groups = 0;
		for (int i = 0; i < 25; i++) {
			// A start cell that is itself a bomb or a turned tile gives 0 and is passed over.
			if (fill(i % 5, i / 5, ps.tileSet[i % 5, i / 5].GetComponent<Tile>().myCharaSR.sprite) >= 3) groups++;
		}
		return groups;
	}

	static int Count (int type)
	{
		int n = 0;
		foreach (GameObject go in ps.tileSet) {
			n += go.GetComponent<Tile>().tileType == type ? 1 : 0;
		}
		return n;
	}

	/// <summary>
	/// These are the combo multipliers, indexed by combo and capped at 6 where used: combo 1 is ×1,
	/// 2 is ×2, 5 is ×16, and 6 or more is ×32.
	/// </summary>
	static int[] rate = { 1, 1, 2, 4, 8, 16, 32 };

	/// <summary>
	/// With the score item chosen, the start costs one stamina, leaving 4, and uses items[2] only.
	/// The scene stays Home until 2 s have passed. The cut-in is up 2 s into the scene, with play
	/// not yet begun, and gone 2 s later, with play running.
	/// </summary>
	[Fact]
	public void PlayInModeOneStartsABattleWithTheChosenItems ()
	{
		Host h = Home();
		h.Command("tap HomeBtnPlay");
		h.Command("tap PrepBtnScore");
		h.Command("tap HomeBtnPlay");
		Assert.Equal("Home", EngineHost.activeScene);
		h.Command("wait 2");
		Assert.Equal("PuzzleGame", EngineHost.activeScene);
		User u = h.server.users[0];
		Assert.Equal(4, u.stamina);
		Assert.Equal(0, u.items[2]);
		Assert.Equal(1, u.items[3]);
		Assert.Equal(u.battle_id, GlobalParams.Instance.battle_id);
		Assert.Equal(1, GlobalParams.Instance.useItem_score);
		h.Command("wait 2");
		Assert.Contains("StartCutIn1:", h.Show());
		Assert.False(pp.isPuzzlePlaying);
		h.Command("wait 2");
		Assert.DoesNotContain("StartCutIn1:", h.Show());
		Assert.True(pp.isPuzzlePlaying);
	}

	[Fact]
	public void TheRoundRunsFromTheBoardToTheResult ()
	{
		// Seed 7 deals a board with no clearable group, so one tap only turns Tile_3_1 a step,
		// modulo 4, and counts one tap.
		Host h = Battle();
		Assert.Equal(0, Groups());
		Assert.Equal("Tile_3_1", ps.tileSet[3, 1].name);
		Tile t = ps.tileSet[3, 1].GetComponent<Tile>();
		int dir = t.dirCount;
		h.Command("tap Tile_3_1");
		Assert.Equal((dir + 1) % 4, t.dirCount);
		Assert.Equal(1, ExperienceCalculator.Instance.tapNum);
		// After 62 s the round is over. HighScore loads when the total is above 0, and Result
		// loads otherwise. The server has cleared the battle id and taken the total as the best,
		// because the best started at 0.
		h.Command("wait 62");
		Assert.Equal(GlobalParams.Instance.getTotalScore > 0 ? "HighScore" : "Result", EngineHost.activeScene);
		Assert.Equal(0u, h.server.users[0].battle_id);
		Assert.Equal(GlobalParams.Instance.getTotalScore, h.server.users[0].bestAll);
	}

	[Fact]
	public void AGroupOfThreeClearsAndTheTilesFallAndRefill ()
	{
		Host h = Battle();
		// Tapping the 'd' at (2, 2) turns it up beside the two 4s on its left. The three 4s clear
		// for 300 with combo 1 and put 6 on the fever gauge.
		Lay("12312", "23123", "44d31", "12312", "23123");
		Assert.Matches("Tile_2_2: sprite \\S+ turned 270\n", h.Show());
		GameObject below = ps.tileSet[1, 3];
		h.Command("tap Tile_2_2");
		Assert.Equal(300, pp.curScore);
		Assert.Equal(1, pp.curCombo);
		Assert.Equal(6, pp.curFeverCount);
		Assert.Equal(1 + 2 + 5, ExperienceCalculator.Instance.GetTotalExp());
		// The tile from row 3 takes the cleared slot in row 2 and is renamed after it, and slot
		// (1, 4) holds a tile again.
		Assert.Same(below, ps.tileSet[1, 2]);
		Assert.Equal("Tile_1_2", below.name);
		Assert.NotNull(ps.tileSet[1, 4]);
	}

	[Fact]
	public void AnOpeningBoardWithNoGroupOfThreeIsDealtAgain ()
	{
		Host h = Battle();
		h.output.Clear();
		// this seed deals a first board with no three alike side by side
		UnityEngine.Random.InitState(807);
		// Init logs the message checked next and deals again. The new board still has no group
		// facing up, and play goes on once the tiles have settled.
		ps.Init();
		Assert.Contains("２マス以下の繋がりしかありません", h.output.ToString());
		Assert.Equal(0, Groups());
		Until(() => !pp.isFallingTile);
		Assert.True(pp.isPuzzlePlaying);
	}

	[Fact]
	public void TilesTurnedUpAboveAClearChainOn ()
	{
		Host h = Battle();
		Lay("12312", "5e531", "44d23", "12312", "23123");
		// The first clear gives 300 plus 100 at once. The chain's second clear comes at combo 2
		// and scores 300 × 2, for 1000 in all.
		h.Command("tap Tile_2_2");
		Assert.Equal(300 + 100, pp.curScore);
		Until(() => pp.curCombo == 2);
		h.Command("wait 0.3");
		Assert.Equal(400 + 300 * 2, pp.curScore);
	}

	[Fact]
	public void FiveStepsScoreByTheComboRateAddTimeAndQueueABombB ()
	{
		Host h = Battle();
		Lay("12121", "12121", "12121", "34343", "43434");
		h.Command("tap Tile_0_4");
		float time = pp.timeCount;
		Until(() => pp.curCombo == 5);
		h.Command("wait 0.3");
		// Each of the five steps scores 300 at rates 1, 2, 4, 8 and 16, so 300 × 31 = 9300. The
		// chain also adds more than 3 s to the clock, and a Bomb_B is on the board 0.3 s after.
		Assert.Equal(300 * (1 + 2 + 4 + 8 + 16), pp.curScore);
		Assert.True(pp.timeCount > time + 3);
		h.Command("wait 0.3");
		Assert.Equal(1, Count(TileType.Bomb_B));
	}

	[Fact]
	public void FiveInOneStepQueueABombAThatClearsItsRowAndColumn ()
	{
		Host h = Battle();
		// Turning the 'd' makes five 4s in row 2 in a single clear, which leaves one Bomb_A on the
		// board.
		Lay("12312", "23123", "4d444", "12312", "23123");
		h.Command("tap Tile_1_2");
		Assert.Equal(1, Count(TileType.Bomb_A));
		Until(() => !pp.isTileChecking);
		Lay("12312", "23123", "31X31", "12312", "23123");
		GameObject bomb = ps.tileSet[2, 2].GetComponent<Tile>().myCharaSR.gameObject;
		pp.curScore = 0;
		h.Command("tap Tile_2_2");
		// The centre bomb clears its row and its column, 5 + 5 - 1 = 9 tiles, for (100 + 900) × 9
		// = 9000.
		Assert.Equal((100 + 6 * 6 * 25) * 9, pp.curScore);
		Assert.Equal(1, ExperienceCalculator.Instance.useBombNum);
		h.Command("wait 1");
		// Within a second the bomb's character object is destroyed, and the log shows no
		// exception.
		Assert.True(bomb == null);
		Assert.DoesNotContain("Exception", h.output.ToString());
	}

	[Fact]
	public void ABombBClearsEveryTileOfItsColour ()
	{
		Host h = Battle();
		// The bomb has colour 1, and the board holds six 1s. With the bomb that makes 7 tiles, for
		// (100 + 400) × 7 = 3500.
		Lay("12312", "23123", "32Y32", "12312", "23123");
		h.Command("tap Tile_2_2");
		Assert.Equal((100 + 4 * 4 * 25) * 7, pp.curScore);
	}

	[Fact]
	public void AFullGaugeStartsAFeverThatStopsTheClockAndTriplesTheScore ()
	{
		Host h = Battle();
		Lay("12312", "23a23", "44d31", "1231b", "23123");
		// The gauge is set six short of full; the clear of the three 4s adds the 6 that fills it.
		pp.curFeverCount = pp.feverCountMax - 6;
		h.Command("tap Tile_2_2");
		Assert.True(pp.isFeverTime);
		Assert.Equal(0, pp.curFeverCount);
		// Fever turns every tile face up, including the 'a' and the 'b' that were laid turned.
		foreach (GameObject go in ps.tileSet) {
			Assert.Equal(0, go.GetComponent<Tile>().dirCount);
		}
		int before = pp.curScore;
		UnityEngine.Object.FindObjectOfType<PuzzleScoreDisplay>().AddScore(1000);
		// During fever, AddScore multiplies by the combo rate and by 3, so at combo 1 a gain of
		// 1000 scores 3000.
		Assert.Equal(1000 * rate[Math.Min(pp.curCombo, 6)] * 3, pp.curScore - before);
		float time = pp.timeCount;
		h.Command("wait 3");
		// The clock does not drop during the first 3 s of fever. By 7 s fever is over and the
		// clock runs down again.
		Assert.True(pp.timeCount >= time);
		h.Command("wait 4");
		Assert.False(pp.isFeverTime);
		time = pp.timeCount;
		h.Command("wait 1");
		Assert.True(pp.timeCount < time);
	}

	[Fact]
	public void TimeUpWaitsForTheChainAndSendsTheScoreAndExpWithTheirBonuses ()
	{
		Host h = Battle("none", 1100);
		GlobalParams.Instance.useItem_score = GlobalParams.Instance.useItem_exp = 1;
		Lay("12312", "23123", "44d31", "12312", "23123");
		ExperienceCalculator.Instance.tapNum = 254;
		h.Command("tap Tile_2_2");
		// The clock runs out while the clear is still under way. Play still goes on 0.5 s later,
		// until the chain ends.
		pp.timeCount = 0.01f;
		h.Command("wait 0.5");
		Assert.True(pp.isPuzzlePlaying);
		h.Command("wait 6");
		int score = GlobalParams.Instance.getScore, exp = GlobalParams.Instance.getExp;
		Assert.True(score >= 300);
		// The best gets two bonuses, 5 % and 10 % of the score, each rounded down: 300 gives 300 +
		// 15 + 30 = 345. The exp gets 10 %, added to the 1100 already there.
		Assert.Equal(score + score * 5 / 100 + score / 10, h.server.users[0].bestAll);
		Assert.Equal(1100 + exp + exp / 10, h.server.users[0].exp[1]);
		Assert.Equal("HighScore", EngineHost.activeScene);
		Assert.Equal(h.server.users[0].bestAll, OideGlobal.score_all);
	}

	[Fact]
	public void PauseStopsTheClockAndRetireGoesHome ()
	{
		Host h = Battle();
		// While paused, the clock holds still over 2 s. The second click resumes it, and the third
		// pauses again before RetireBtn is clicked.
		h.Command("click PauseBtn");
		float time = pp.timeCount;
		Assert.Contains("PauseBlack:", h.Show());
		h.Command("wait 2");
		Assert.Equal(time, pp.timeCount);
		h.Command("click PauseBtn");
		Assert.DoesNotContain("PauseBlack:", h.Show());
		Assert.True(pp.timeCount < time);
		h.Command("click PauseBtn");
		h.Command("click RetireBtn");
		h.Command("wait 2");
		Assert.Equal("Home", EngineHost.activeScene);
	}

	[Fact]
	public void TheDebugPanelsButtons ()
	{
		Host h = Battle();
		// Score Up adds 1000 and Score Reset sets the score to 0. Count+5 adds 5 to the gauge, and
		// Back Home leaves the battle.
		h.Command("gui Score Up");
		Assert.Equal(1000, pp.curScore);
		h.Command("gui Score Reset");
		Assert.Equal(0, pp.curScore);
		string[] digits = Array.FindAll(h.Show().Split('\n'), l => l.Contains("sprite digit_"));
		Assert.Equal(3, digits.Length); // the clock's two and the score's 0
		Assert.EndsWith("digit_0", digits[2]);
		h.Command("gui Fever Count+5");
		Assert.Equal(5, pp.curFeverCount);
		h.Command("gui Back Home");
		Assert.Equal("Home", EngineHost.activeScene);
	}

	[Fact]
	public void HighScoreShowsTheScoreAndItsCloseLoadsResult ()
	{
		Host h = Battle();
		// 12345 beats the best of 0, so HighScore comes first. It shows the number formatted N0 in
		// the current culture and plays the highscore voice, and its close loads Result 2 s later.
		End(h, 12345);
		string screen = h.Show();
		Assert.Contains("scene HighScore", screen);
		Assert.Contains("HighScoreText: text \"" + 12345.ToString("N0") + "\"", screen);
		Assert.Contains("Sound/Voice/chara1/" + (int)EnumData.Voice.highscore, screen);
		h.Command("tap CloseBtn");
		Assert.Equal("HighScore", EngineHost.activeScene);
		h.Command("wait 2");
		Assert.Equal("Result", EngineHost.activeScene);
		h.Command("wait 1");
		h.Command("click ResultOptionButton");
		h.Command("wait 2");
		Assert.Equal("Option", EngineHost.activeScene);
	}

	[Fact]
	public void ResultShowsTheScoresAndCloseGoesHomeResetOptionOpensOption ()
	{
		// A best of 99999 is not beaten by 60000, so End lands straight in Result. Result shows
		// both scores and plays voice 39. On close it goes Home with the total cleared and
		// OideGlobal.mode at 3.
		Host h = Battle("Taro", 0, 99999);
		End(h, 60000);
		string screen = h.Show();
		Assert.Contains("scene Result", screen);
		Assert.Contains("GetScoreText: text \"" + 60000.ToString("N0") + "\"", screen);
		Assert.Contains("MyBestHiScoreText: text \"" + 99999.ToString("N0") + "\"", screen);
		Assert.Contains("Sound/Voice/chara1/39", screen);
		h.Command("click ResultCloseButton");
		h.Command("wait 2");
		Assert.Equal("Home", EngineHost.activeScene);
		Assert.Equal(0, GlobalParams.Instance.getTotalScore);
		Assert.Equal(3, OideGlobal.mode);
	}

	[Fact]
	public void ResultWithNoNameAsksForOneAndSendsIt ()
	{
		// The default name "none" counts as no name, so Result opens the name dialog. OK sends the
		// typed name to the server and to OideGlobal, and the dialog closes.
		Host h = Battle();
		End(h, 0);
		Assert.Contains("NameInputDialog(Clone):", h.Show());
		h.Command("type NameInputField Taro");
		h.Command("click NameInputOKBtn");
		Assert.Equal("Taro", h.server.users[0].name);
		Assert.Equal("Taro", OideGlobal.user_name);
		Assert.DoesNotContain("NameInputDialog", h.Show());
		h.Command("click ResultCloseButton");
		h.Command("wait 2");
		Assert.Equal("Home", EngineHost.activeScene);
	}
}
