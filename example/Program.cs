// The player's start: `dotnet run --project example -- SCENE`, then commands on standard input, one a
// line, until the input ends. A run of identical printed lines is shown once with its count.
using System;
using System.Linq;

public static class Program
{
	static string last;
	static int repeats;

	public static int Main(string[] args)
	{
		if (args.Length != 1 || !Scenes.Names.Contains(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- SCENE   (" + string.Join(", ", Scenes.Names) + ")");
			return 2;
		}
		var player = new Player(Write);
		player.Start(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
			player.Run(line);
		Write(null);
		return 0;
	}

	static void Write(string line)
	{
		if (line != null && line == last)
		{
			repeats++;
			return;
		}
		if (repeats > 0)
			Console.WriteLine("  (the line above " + repeats + " more times)");
		repeats = 0;
		last = line;
		if (line != null)
			Console.WriteLine(line);
	}
}
