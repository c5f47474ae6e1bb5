using System;

// Starts the game with the Logo and runs the commands read from standard input, one a line.
public static class Program
{
	public static void Main ()
	{
		GameScene.Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Commands.Run (line);
		}
	}
}
