using System;

// The start: runs the game as a player would, reading one command a line from standard input.
public class Program
{
	static int Main (string[] args)
	{
		Host player = new Host(args);
		string line;
		while (!player.quit && (line = Console.ReadLine()) != null) {
			string reply = player.Command(line);
			if (reply.Length > 0) {
				Console.Write(reply);
			}
		}
		player.Stop();
		return 0;
	}
}
