// The start: runs the game in the working directory and reads one command a line from standard
// input until quit or the end of input (see README.md).
using System;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string title = string.Empty;
			bool fullScreen = false;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--title" && i + 1 < args.Length)
					title = args[++i];
				else if (args[i] == "--fullscreen")
					fullScreen = true;
				else
				{
					Console.Error.WriteLine("usage: Player [--title TEXT] [--fullscreen]");
					return 2;
				}
			}
			Game game = new Game(title, fullScreen);
			string line;
			while (!game.quit && (line = Console.ReadLine()) != null)
				Console.Write(game.Do(line));
			if (!game.quit)
				game.Do("quit");
			return 0;
		}
	}
}
