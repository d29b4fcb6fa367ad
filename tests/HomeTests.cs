/*
 * Drives the game through a Host by text commands (tap, click, wait) and checks the printed screen
 * dump, static game state and the in-process server's user records around the Home screen. Each
 * test reaches Home through the Home helper, which accepts the terms and lets a callback edit the
 * first server user before the title is tapped, so Home loads with that record. Tap asserts that a
 * tap hit something and returns the screen afterwards. Text reads a UI label by hierarchy path.
 * AfterBattle plays a whole battle with a forced score and returns to Home for the tests that need
 * a result.
 */
using System;
using UnityEngine;
using Xunit;

// The Home screen's jobs, from the start through Title, with the server's record of the user set before Home loads.
public class HomeTests
{
	/// <summary>
	/// Assigned in Home before the setup callback runs, so a callback such as the one in Ranking
	/// can add users to the same server that the Home screen later reads.
	/// </summary>
	static GameServer server;

	// At Home; the waiting presents are handed out already unless kept.
	static Host Home (Action<User> setup = null, bool presents = false, params string[] args)
	{
		// Play.Start stops any earlier host and uses a fresh temporary data folder, so every call
		// begins as a first launch with the terms screen.
		Host host = Play.Start(args);
		host.Command("tap KiyakuBtn");
		host.Command("wait 2");
		server = host.server;
		User u = server.users[0];
		// When presents are kept, the list stays full and loginDay is not set to today's date in
		// yyyy-MM-dd form, so PresentsThenTheNoticePage sees the gift panel and then the login
		// panel.
		if (!presents) {
			u.presents.Clear();
			u.loginDay = DateTime.Now.ToString("yyyy-MM-dd");
		}
		// The callback runs after the terms have registered the user but before the title tap, so
		// its changes are on the server when Home's data is fetched.
		if (setup != null) {
			setup(u);
		}
		host.Command("tap TitleBG");
		host.Command("wait 3");
		return host;
	}

	static string Tap (Host host, string name, float wait = 0)
	{
		// An empty reply means the tap found its target; replies such as "nothing named ..." (see
		// CompetitionButton) fail here. With the default wait of 0 the screen is read at once.
		Assert.Equal("", host.Command("tap " + name));
		if (wait > 0) {
			host.Command("wait " + wait);
		}
		return host.Show();
	}

	static string Text (string path)
	{
		// GameObject.Find gives null for a missing path, so this throws instead of failing an
		// assertion; Ranking calls Find directly where absence is expected.
		return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
	}

	[Fact]
	public void PresentsThenTheNoticePage ()
	{
		Host host = Home(null, true);
		string s = host.Show();
		Assert.Contains("GiftTitleText: text \"プレゼント\"", s);
		Assert.Contains("presentText: text \"プロテイン×5\"", s);
		// Each close moves one step along the queue: from the present panel to the login panel,
		// then to the notice web view.
		s = Tap(host, "PresentBtnClose", 1);
		Assert.DoesNotContain("presentGift", s);
		Assert.Contains("loginText: text \"プロテイン×1\"", s);
		s = Tap(host, "PresentBtnClose", 1);
		Assert.DoesNotContain("loginBonus", s);
		Assert.Contains("web view: " + URLData.GetNoticeURL(), s);
		// While the web view is open, presses are blocked until WebViewCloseBtn is clicked.
		Assert.False(OideGlobal.canPress);
		host.Command("click WebViewCloseBtn");
		Assert.DoesNotContain("web view", host.Show());
		Assert.True(OideGlobal.canPress);
	}

	[Fact]
	public void HeaderShowsStaminaUserAndMode ()
	{
		// The timer regex accepts 08:xx or 09:xx, which leaves slack for the time the waits take.
		Host host = Home(u => { u.stamina = 3; u.staminaAt = DateTime.Now.AddSeconds(-60); u.jewel = 7; u.name = "Tester"; });
		host.Command("wait 1");
		string s = host.Show();
		// The boundary between hearts 3 and 4 shows that exactly stamina hearts are treated alike:
		// Life3 has sp0 and an interactable button, while Life4 has sp1 and a disabled one.
		Assert.Contains("Life3: sprite Life3.sp0", s);
		Assert.Contains("Life4: sprite Life4.sp1", s);
		Assert.True(GameObject.Find("LifeHeart3").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.False(GameObject.Find("LifeHeart4").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.Matches("LifeHealTime: text \"0[89]:\\d\\d\"", s);
		Assert.Contains("HealAt: text", s);
		Assert.Contains("UserName: text \"Tester\"", s);
		Assert.Contains("UserLevel: text \"Lv.1\"", s);
		Assert.Contains("UserProtein: text \"7\"", s);
		Assert.Contains("HomeMainPanelBG: sprite HomeMainPanelBG.sp0", s);
		// The same panel changes sprite with the mode: sp0 at Home, sp1 after Play, and sp3 on the
		// result (see ResultPanel).
		Assert.Contains("HomeMainPanelBG: sprite HomeMainPanelBG.sp1", Tap(host, "HomeBtnPlay"));
	}

	[Fact]
	public void CharacterChange ()
	{
		// Character 1 at level 5 releases character 2.
		Host host = Home(u => { u.exp[1] = 400; u.voices[1, 1] = 1; u.albums[1] = 1; });
		// These labels are read before any tap, so the status panel is already filled from the
		// record when Home loads: exp 400 gives level 5, one voice out of 5 and one album out of
		// 2.
		Assert.Equal("5", Text("CCLevel"));
		Assert.Equal("1/5", Text("CCVoice"));
		Assert.Equal("1/2", Text("CCAlbum"));
		// The first opening only checks the switch into mode 2 and back to 0; the second opening
		// checks the panel's contents.
		Tap(host, "homeBtnCC1");
		Assert.Equal(2, OideGlobal.mode);
		Tap(host, "PrepBtnBack");
		Assert.Equal(0, OideGlobal.mode);
		string s = Tap(host, "homeBtnCC1");
		Assert.Contains("sdMisaki: sprite CCSDMisaki.sp0", s);
		Assert.Contains("sdMashiro: sprite CCSDMasiro.sp2", s);
		Assert.Contains("CCLevel: text \"5\"", s);
		// The arrows move selectTarget between 0 and 1.
		Tap(host, "CCYajirusiMigi");
		Assert.Equal(1, OideGlobal.selectTarget);
		Tap(host, "CCYajirusiHidari");
		Assert.Equal(0, OideGlobal.selectTarget);
		// Each figure sets its own id: sdMashiro gives 1 and sdMisaki gives 2, and the status
		// shows that character's empty record.
		Tap(host, "sdMashiro");
		Assert.Equal(1, OideGlobal.charaIdTmp);
		s = Tap(host, "sdMisaki");
		Assert.Equal(2, OideGlobal.charaIdTmp);
		Assert.Contains("ccStatusBG: sprite CCStatusBG.sp1", s);
		Assert.Contains("CCLevel: text \"1\"", s);
		Assert.Contains("CCVoice: text \"0/5\"", s);
		Assert.Contains("CCAlbum: text \"0/2\"", s);
		// Setting writes chara_id to the server record and returns to mode 0 with Home's sprites
		// for character 2.
		s = Tap(host, "CCBtnSet");
		Assert.Equal(2, host.server.users[0].chara_id);
		Assert.Equal(0, OideGlobal.mode);
		Assert.Contains("homeChar: sprite HomeChar.sp1", s);
		Assert.Contains("CharaName: image CharaName.charaImg1", s);
		Assert.Contains("homeBtnCC1: sprite HomeBtnCC.sp2", s);
	}

	[Fact]
	public void ItemSelectAndTutorial ()
	{
		Host host = Home(u => u.items[2] = 2);
		string s = Tap(host, "HomeBtnPlay");
		Assert.Equal(1, OideGlobal.mode);
		Assert.Contains("PrepBtnScoreNum: text \"×2\"", s);
		Assert.Contains("PrepBtnExp: sprite PrepBtnExp.sp2", s);
		Assert.Contains("HomeTutorial(Clone): sprite HomeTutorial.sp0", s);
		// Taking one of the two score items leaves ×1 and sets useItem_score to 1. Tapping Exp
		// with none owned leaves its use at 0. A second tap on Score puts the item back, showing
		// ×2.
		s = Tap(host, "PrepBtnScore");
		Assert.Contains("PrepBtnScore: sprite PrepBtnScore.sp1", s);
		Assert.Contains("PrepBtnScoreNum: text \"×1\"", s);
		Assert.Equal(1, GlobalParams.Instance.useItem_score);
		s = Tap(host, "PrepBtnExp");
		Assert.Contains("PrepBtnExpNum: text \"×0\"", s);
		Assert.Equal(0, GlobalParams.Instance.useItem_exp);
		Assert.Contains("PrepBtnScoreNum: text \"×2\"", Tap(host, "PrepBtnScore"));
		Assert.Contains("HomeTutorial(Clone): sprite HomeTutorial.sp1", Tap(host, "HomeTutorialNext"));
		Assert.Contains("HomeTutorial(Clone): sprite HomeTutorial.sp2", Tap(host, "HomeTutorialNext"));
		Assert.Contains("HomeTutorial(Clone): sprite HomeTutorial.sp1", Tap(host, "HomeTutorialBack"));
		Assert.DoesNotContain("HomeTutorial(Clone):", Tap(host, "HomeTutorialClose"));
		Tap(host, "PrepBtnBack");
		Assert.Equal(0, OideGlobal.mode);
		// The same dialog comes back on the next opening, at its first page.
		s = Tap(host, "HomeBtnPlay");
		// Counting the matches guards against reopening stacking a second tutorial clone.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(s, "HomeTutorial\\(Clone\\):"));
		Assert.Contains("HomeTutorial(Clone): sprite HomeTutorial.sp1", Tap(host, "HomeTutorialNext"));
	}

	[Fact]
	public void OutOfStaminaHealItem ()
	{
		// The first Play tap opens item select; the second tries to start and, with no stamina,
		// opens the heal dialog instead.
		Host host = Home(u => { u.stamina = 0; u.items[5] = 1; });
		Tap(host, "HomeBtnPlay");
		string s = Tap(host, "HomeBtnPlay");
		Assert.Contains("LifeHealNum: text \"×1\"", s);
		host.Command("click LifeHealCloseBtn");
		Assert.DoesNotContain("LifeHealNum", host.Show());
		Tap(host, "HomeBtnPlay");
		// OK uses the one heal item: stamina goes to 5 on the server, the item count drops to 0,
		// staminaup is reset and presses are enabled again.
		Assert.Equal("", host.Command("click LifeHealOkBtn"));
		s = host.Show();
		Assert.DoesNotContain("LifeHealNum", s);
		Assert.Contains("Life1: sprite Life1.sp0", s);
		Assert.Contains("Life5: sprite Life5.sp0", s);
		Assert.Equal(5, host.server.users[0].stamina);
		Assert.Equal(0, host.server.users[0].items[5]);
		Assert.Equal(0, GlobalParams.Instance.staminaup);
		Assert.True(OideGlobal.canPress);
	}

	[Fact]
	public void OutOfStaminaProtein ()
	{
		// Without a heal item the dialog offers jewels instead, and OK spends one of the three: 2
		// remain on both the screen and the server.
		Host host = Home(u => { u.stamina = 0; u.jewel = 3; });
		Tap(host, "HomeBtnPlay");
		Assert.Contains("LifeHealNum: text \"×3\"", Tap(host, "HomeBtnPlay"));
		host.Command("click LifeHealOkBtn");
		string s = host.Show();
		Assert.Contains("Life5: sprite Life5.sp0", s);
		Assert.Contains("UserProtein: text \"2\"", s);
		Assert.Equal(2, host.server.users[0].jewel);
	}

	[Fact]
	public void OutOfStaminaWithNeitherLeadsToShop ()
	{
		// With neither an item nor a jewel the dialog shows no count, and OK leads to the Shop
		// scene.
		Host host = Home(u => u.stamina = 0);
		Tap(host, "HomeBtnPlay");
		Assert.DoesNotContain("LifeHealNum", Tap(host, "HomeBtnPlay"));
		host.Command("click LifeHealOkBtn");
		host.Command("wait 1");
		Assert.StartsWith("scene Shop", host.Show());
	}

	[Fact]
	public void AStartTheServerRefusesStaysAtItemSelect ()
	{
		Host host = Home(u => u.isFirst = 0);
		Tap(host, "HomeBtnPlay");
		// Only the server record changes, after Home has loaded, so the refusal comes from the
		// server. The game must stay in item select with no fade left running and presses enabled.
		host.server.users[0].stamina = 0;
		string s = Tap(host, "HomeBtnPlay", 3);
		Assert.StartsWith("scene Home", s);
		Assert.Equal(1, OideGlobal.mode);
		Assert.False(FadeSceneChanger.Instance.isFade);
		Assert.True(OideGlobal.canPress);
	}

	[Fact]
	public void Ranking ()
	{
		// The sorted order is P5 5000, P4 4000, P3 3000, Me 2500, P2 2000 and P1 1000. That gives
		// six rows, so rank_7 is absent, Me is 4th, and scores are shown with thousands
		// separators.
		Home(u => {
			u.name = "Me";
			u.bestAll = 2500;
			for (int i = 1; i <= 5; i++) {
				server.users.Add(new User { user_id = 100 + i, name = "P" + i, bestAll = 1000 * i });
			}
		});
		Assert.Equal("P5", Text("RankingNode1/RankingName"));
		Assert.Equal("4,000", Text("RankingNode2/RankingScore"));
		Assert.Equal("P3", Text("RankingNode3/RankingName"));
		Assert.Equal("4", Text("rank_4/Rank"));
		Assert.Equal("Me", Text("rank_4/RankingName"));
		Assert.Equal("1,000", Text("rank_6/RankingScore"));
		Assert.Null(GameObject.Find("rank_7"));
		Assert.Equal("4", Text("RankingMyNode/Rank"));
		Assert.Equal("2,500", Text("RankingMyNode/RankingScore"));
	}

	[Fact]
	public void OwnRowBlankWithoutName ()
	{
		// With no setup the user keeps the default record, and the own row's rank and name stay
		// empty strings.
		Home();
		Assert.Equal("", Text("RankingMyNode/Rank"));
		Assert.Equal("", Text("RankingMyNode/RankingName"));
	}

	// Plays a battle that ends with this score and comes back Home through its result.
	static string AfterBattle (Host host, int score)
	{
		// The first tap opens item select and the second starts the battle.
		host.Command("tap HomeBtnPlay");
		host.Command("tap HomeBtnPlay");
		host.Command("wait 6");
		PuzzleParams.Instance.curScore = score;
		// Forcing the score and almost ending the timer makes the battle finish within the next
		// wait with exactly this score.
		PuzzleParams.Instance.timeCount = 0.01f;
		host.Command("wait 4");
		host.Command("tap CloseBtn");
		host.Command("wait 2");
		host.Command("click ResultCloseButton");
		host.Command("wait 2");
		return host.Show();
	}

	[Fact]
	public void ResultPanel ()
	{
		Host host = Home(u => { u.name = "Me"; u.isFirst = 0; u.bestAll = 5000; });
		// 1234 is below the stored best of 5000, so the result shows 1,234 as both score and
		// today's score while the best stays 5,000.
		string s = AfterBattle(host, 1234);
		Assert.Equal(3, OideGlobal.mode);
		Assert.Contains("HomeMainPanelBG: sprite HomeMainPanelBG.sp3", s);
		Assert.Contains("ResultScore: text \"1,234\"", s);
		Assert.Contains("ResultScoreToday: text \"1,234\"", s);
		Assert.Contains("ResultScoreBest: text \"5,000\"", s);
		Assert.DoesNotContain("homeChar:", s);
		s = Tap(host, "ResultBtnClose");
		Assert.Equal(0, OideGlobal.mode);
		Assert.Contains("UserName: text \"Me\"", s);
		AfterBattle(host, 0);
		// A score of 0 still reaches the result, and Retry goes straight back to item select (mode
		// 1).
		Tap(host, "ResultBtnRetry");
		Assert.Equal(1, OideGlobal.mode);
	}

	[Fact]
	public void CompetitionButton ()
	{
		Host host = Home();
		Assert.DoesNotContain("BtnRankersCompetition", host.Show());
		Assert.Contains("nothing named", host.Command("tap BtnRankersCompetition"));
		// A new Home call replaces the earlier host, and the extra argument makes the competition
		// button appear.
		host = Home(u => { u.name = "Me"; u.isFirst = 0; }, false, "--competition");
		Assert.Contains("BtnRankersCompetition:", host.Show());
		Tap(host, "BtnRankersCompetition");
		Assert.True(RankersManager.Instance.mRunGame);
		AfterBattle(host, 777);
		// Only this battle's score is sent, the competition run ends, and no interstitial is
		// shown.
		Assert.Equal(new[] { 777 }, RankersManager.Instance.sentScores);
		Assert.False(RankersManager.Instance.mRunGame);
		Assert.Equal(0, IMobileManager.Instance.interstitialCount);
	}

	[Fact]
	public void SettingsAndShare ()
	{
		Host host = Home();
		Tap(host, "SnsBtn", 1);
		// One share is recorded per tap on SnsBtn, and the later tap on SNSBtnFB fails without
		// adding another.
		Assert.Single(SocialConnector.shared);
		// The share panel waits off the screen, where no touch reaches it.
		Assert.Contains("nothing named SNSBtnFB on the screen", host.Command("tap SNSBtnFB"));
		Assert.Single(SocialConnector.shared);
		Tap(host, "CommonBtnSetting", 3);
		Assert.StartsWith("scene Option", host.Show());
		host.Command("click OptionBackBtn");
		host.Command("wait 0.3");
		Assert.StartsWith("scene Home", host.Show());
		// pressed while Home still fades in
		Tap(host, "CommonBtnSetting", 3);
		Assert.StartsWith("scene Option", host.Show());
	}

	[Fact]
	public void ReleasedCharactersHop ()
	{
		Host host = Home();
		Vector3 misaki = GameObject.Find("SDMisaki").transform.position;
		float top = -1;
		// The loop runs at least once because top starts at -1. It polls for up to 30 half-second
		// waits, keeping the highest screen y seen, and stops once SDAsuka rises above 0.
		for (int i = 0; i < 30 && top <= 0; i++) {
			host.Command("wait 0.5");
			top = Math.Max(top, Camera.main.WorldToScreenPoint(GameObject.Find("SDAsuka").transform.position).y);
		}
		Assert.True(top > 0);
		// SDMisaki must stay exactly where it was while SDAsuka hops.
		Assert.Equal(misaki, GameObject.Find("SDMisaki").transform.position);
	}
}
