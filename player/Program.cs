// The host program: loads a scene, runs the engine loop and reads commands from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "start";
		// Each option must have a value after it. Any other argument names the scene, and the last
		// one given wins. An option at the end with no value is taken as a scene name.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--language" && i + 1 < args.Length) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true);
			else if (args[i] == "--platform" && i + 1 < args.Length) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
			else scene = args[i];
		}
		// Preferences are read from a file next to the program.
		PlayerPrefs.Load(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Scenes.Register();
		Loop.LoadScene(scene);
		// One step runs before the first command is read.
		Loop.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Commands.Run(line);
			// Preferences are saved after every command, so their state survives if input stops
			// early.
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
		return 0;
	}
}
