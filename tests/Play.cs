/*
 * Resets saved progress and rebuilds the scene, then drives it with text commands and reads game
 * state back for the tests. Fresh clears PlayerPrefs before Restart, and Restart makes a new
 * scene, sets GameManager.isWin, builds it and runs one frame. Run joins each command's output in
 * order.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene as host/ does and drives it with host/'s commands.
/// </summary>
static class Play
{
	public static void Fresh()
	{
		// Wiping prefs first makes the rebuilt scene start with no saved progress.
		PlayerPrefs.DeleteAll();
		Restart();
	}

	// As a restart of the program: a fresh scene on the saved progress.
	public static void Restart()
	{
		Engine.NewScene();
		GameManager.isWin = true;
		Scene.Build();
		Engine.Frame();
	}

	public static string Run(params string[] lines)
	{
		return string.Concat(lines.Select(Commands.Run));
	}

	public static void StartLevel(int index)
	{
		Run("click btnPlay", "click " + index, "wait 5");
	}

	public static string Screen
	{
		get { return Commands.Show(); }
	}

	/// <summary>
	/// Captures Console output while act runs, and finally restores the old writer even if act
	/// throws.
	/// </summary>
	public static string Heard(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		Console.SetOut(heard);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return heard.ToString();
	}

	public static GameObject Find(string name)
	{
		// Searches inactive objects too, and First throws when no name matches.
		return Scene.Root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
	}

	public static GameObject Level
	{
		get { return GameManager.levelList[GameManager.numLevelNow]; }
	}

	public static Vector2 Pig
	{
		get { return Scene.Pig.transform.position; }
	}

	public static bool Rope
	{
		get { return Scene.Pig.GetComponent<LineRenderer>().enabled && Scene.Pig.GetComponent<SpringJoint2D>().enabled; }
	}

	public static int Deaths
	{
		get { return SaveScoreController.Instance.GetDie(); }
	}

	public static string[] Stars
	{
		get { return GameManager.Instance.StarUI.Select(i => i.sprite.name).ToArray(); }
	}
}
