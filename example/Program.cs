// The Unity player's part: builds the scenes, runs the player loop and reads a person's commands.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed once before the first read, and again for any unrecognised first word.
	/// </summary>
	const string Help = "commands: tap NAME | back | throttle 0..1 | wait N | print | quit";

	public static void Main()
	{
		// Assigned before the first LoadScene, so every scene loaded from here on is built by
		// Scenes.Build.
		PlayerLoop.SceneBuilder = Scenes.Build;
		PlayerLoop.LoadScene("StartScene");
		PlayerLoop.Frames(30);
		Console.WriteLine(Help);
		Console.Write(Host.Screen());
		string line;
		while (!PlayerLoop.Quitted && (line = Console.ReadLine()) != null)
		{
			// Split into at most two parts, so everything after the command stays one argument:
			// "tap UIMainMenu/Play" gives word[1] = "UIMainMenu/Play".
			string[] word = line.Trim().Split(' ', 2);
			switch (word[0])
			{
				case "tap": Console.WriteLine(Host.Tap(word.Length > 1 ? word[1] : "") ? "tapped" : "nothing shown by that name"); break;
				case "back": Host.Back(); break;
				case "throttle": Console.WriteLine(Host.Throttle(float.Parse(word[1])) ? "throttle set" : "no throttle here"); break;
				case "wait": PlayerLoop.Frames(int.Parse(word[1])); break;
				case "print": Console.Write(Host.Screen()); break;
				case "quit": return;
				case "": break;
				// The continue skips the 30 frames below, so a mistyped command leaves the game
				// unchanged.
				default: Console.WriteLine(Help); continue;
			}
			// Every handled command, an empty line included, lets 30 frames run so the screen
			// settles before the next read.
			PlayerLoop.Frames(30);
		}
	}
}
