// The tests' fixture: a fresh engine with the player's scenes, its output captured, driven by the player's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Loop.Reset();
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Scenes.Register();
	}

	/// <summary>Loads the scene and runs its first frame, as the player does at start.</summary>
	protected void Load(string scene)
	{
		Loop.LoadScene(scene);
		Loop.Step();
	}

	/// <summary>Runs player commands, one a line.</summary>
	protected void Do(params string[] lines)
	{
		foreach (var line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string path)
	{
		var go = GameObject.Find(path);
		Assert.True(go != null, "no active object " + path);
		return go;
	}

	protected static T Get<T>(string path) { return Find(path).GetComponent<T>(); }

	public void Dispose()
	{
		Loop.Reset();
		Console.SetOut(console);
	}
}
