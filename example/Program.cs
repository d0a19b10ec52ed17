using System;

/// <summary>
/// Starts the game on the engine's stand-in: the first argument names the scene (Logo when none),
/// then each line of standard input is a command.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		if (!Host.Load(args.Length > 0 ? args[0] : "Logo")) {
			Console.Write(Host.Report());
			Environment.Exit(1);
		}
		Host.Frames(1);
		Console.Write(Host.Report());
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Console.Write(Host.Do(line));
		}
	}
}
