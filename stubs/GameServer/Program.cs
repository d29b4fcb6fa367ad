// Stand-in for the game's server process: runs GameServer on 127.0.0.1 (--port N, 0 for any free one; --version-app V).
using System;
using System.Threading;

static class Program
{
	static void Main (string[] args)
	{
		int port = 0;
		string versionApp = null;
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--port") {
				port = int.Parse(args[i + 1]);
			} else if (args[i] == "--version-app") {
				versionApp = args[i + 1];
			}
		}
		GameServer server = new GameServer(port);
		if (versionApp != null) {
			server.versionApp = versionApp;
		}
		server.Start();
		Console.WriteLine(server.url);
		ManualResetEvent done = new ManualResetEvent(false);
		Console.CancelKeyPress += (o, e) => { e.Cancel = true; done.Set(); };
		done.WaitOne();
		server.Stop();
	}
}
