using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host as a player would, with a new save folder and the server stand-in in-process.
public static class Play
{
	static Host last;

	public static Host Start (params string[] args)
	{
		if (last != null) {
			last.Stop();
		}
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string[] all = new string[args.Length + 2];
		all[0] = "--data";
		all[1] = data;
		args.CopyTo(all, 2);
		last = new Host(all);
		return last;
	}

	// A new user, past the terms and the title, at Home.
	public static Host Home (params string[] args)
	{
		Host host = Start(args);
		host.Command("tap KiyakuBtn");
		host.Command("wait 2");
		host.Command("tap TitleBG");
		host.Command("wait 3");
		return host;
	}
}
