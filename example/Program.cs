// The start: loads MainMenu, then turns one command a line from standard input into frames,
// input and contacts (see Host.Run), printing the game's own output as it happens.
using System;
using Host;

class Program
{
	static void Main(string[] args)
	{
		Console.WriteLine("Host: screen 1280 x 800, commands: click, touch, mouse, axis, wait, enter, exit, hit, show, prefs, scene, quit");
		Player.Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string reply = Player.Run(line);
			if (reply.Length > 0) Console.WriteLine(reply);
		}
	}
}
