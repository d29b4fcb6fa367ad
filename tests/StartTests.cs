/*
 * Checks the launch path from the terms to Title and Home, reading the screen dump, the host's
 * output log, EngineHost's static state and the server's users. Most tests use the server Play
 * starts in-process. Tests that need a given server state start their own GameServer, pass its url
 * with --server and stop it in finally.
 */
using UnityEngine;
using Xunit;

// The start: first launch, the terms, the user check, Title, and the dialogs of the connection.
public class StartTests
{
	[Fact]
	public void FirstLaunchShowsTheTerms ()
	{
		Host host = Play.Start();
		string screen = host.Show();
		Assert.Contains("scene Init", screen);
		Assert.Contains("KiyakuBtn:", screen);
		Assert.Contains("KiyakuText: text", screen);
	}

	[Fact]
	public void AcceptingTheTermsRegistersAndLoadsTitle ()
	{
		Host host = Play.Start();
		host.Command("tap KiyakuBtn");
		host.Command("wait 2");
		Assert.Contains("scene Title", host.Show());
		Assert.Single(host.server.users);
		// The udid saved locally must match the one the server registered.
		Assert.Equal(host.server.users[0].udid, SaveAndLoad.Load(SaveAndLoad.UDID_FILE_NAME));
	}

	[Fact]
	public void DecliningTheTermsQuits ()
	{
		Host host = Play.Start();
		// Declining quits the game without registering any user.
		Assert.Contains("the game quit", host.Command("tap KiyakuBtn1"));
		Assert.True(host.quit);
		Assert.Empty(host.server.users);
	}

	[Fact]
	public void LaterLaunchChecksTheSavedUserAndLoadsTitle ()
	{
		GameServer server = new GameServer(0);
		server.Start();
		try {
			Host first = Play.Start("--server", server.url);
			first.Command("tap KiyakuBtn");
			first.Command("wait 2");
			// The first launch's data folder is passed again with --data, so later launches find
			// the saved udid.
			string data = EngineHost.dataPath;

			// error 0: the server knows the saved udid; no terms this time
			Host known = Play.Start("--server", server.url, "--data", data);
			known.Command("wait 2");
			Assert.Contains("scene Title", known.Show());
			Assert.Single(server.users);

			// error 2: a server that does not know it makes a new user, and the game goes on
			Host unknown = Play.Start("--data", data);
			unknown.Command("wait 2");
			Assert.Contains("scene Title", unknown.Show());
			Assert.Single(unknown.server.users);
		} finally {
			server.Stop();
		}
	}

	[Fact]
	public void TitleLeadsHomeWithTheHomeData ()
	{
		Host host = Play.Home();
		string screen = host.Show();
		Assert.Contains("scene Home", screen);
		Assert.Contains("UserName: text \"none\"", screen);
		Assert.Contains("UserLevel: text \"Lv.1\"", screen);
		Assert.Contains("UserProtein: text \"6\"", screen);
		Assert.Contains("LifeHeart5: image", screen);
		Assert.Contains("homeChar: sprite", screen);
		Assert.Equal(host.server.users[0].stamina, OideGlobal.stamina);
	}

	[Fact]
	public void ServerOutOfReachOpensTheRetryDialog ()
	{
		GameServer gone = new GameServer(0);
		gone.Start();
		// Starting and then stopping the server leaves a url that nothing answers.
		gone.Stop();
		Host host = Play.Start("--server", gone.url);
		host.Command("tap KiyakuBtn");
		host.Command("wait 2");
		Assert.Contains("ConnectRetryDialog:", host.Show());
		// Counting errors before and after Retry proves that Retry made a new connection attempt.
		int errors = Count(host.output.ToString(), "API connect error");

		host.Command("click RetryBtn");
		host.Command("wait 1");
		Assert.True(Count(host.output.ToString(), "API connect error") > errors);
		Assert.Contains("ConnectRetryDialog:", host.Show());

		host.Command("click GiveUpBtn");
		host.Command("wait 4");
		// Giving up still reaches Home without any exception in the output.
		Assert.Equal("Home", EngineHost.activeScene);
		Assert.DoesNotContain("Exception", host.output.ToString());
	}

	[Fact]
	public void NewerAppVersionOpensTheVersionUpDialog ()
	{
		GameServer server = new GameServer(0);
		server.versionApp = "10004";
		server.Start();
		try {
			Host host = Play.Start("--server", server.url);
			host.Command("tap KiyakuBtn");
			host.Command("wait 2");
			Assert.Contains("VersionUpInductionDialog:", host.Show());
			Assert.Equal("Init", EngineHost.activeScene);
			host.Command("click VersionUpBtn");
			// The version button opens the app's URL, checked as the last one opened.
			Assert.Equal(URLData.GetAppURL(), EngineHost.openedURLs[EngineHost.openedURLs.Count - 1]);
		} finally {
			server.Stop();
		}
	}

	static int Count (string text, string part)
	{
		int n = 0;
		// The search resumes one character after each hit, so overlapping parts count: "aa" in
		// "aaa" gives 2, and text without the part gives 0.
		for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) {
			n++;
		}
		return n;
	}
}
