// The host: plays Unity's part for the game. It starts scene 0 and reads the player's commands
// from standard input, one a line (README.md lists them).
using System;

public static class Program
{
	public static void Main()
	{
		GameHost host = new GameHost(Console.Out);
		host.Start();
		string line;
		while (!host.Ended && (line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
		if (!host.Ended)
		{
			host.Run("quit");
		}
	}
}
