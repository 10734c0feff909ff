/*
 * Base for the test classes: each test gets its own empty prefs file and drives Program as a
 * player would, by typed command lines, then looks objects up by name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Playing : IDisposable {
	/// <summary>
	/// A fresh temporary file for each test; the engine's objects, the prefs and Console are shared
	/// statics, so tests must not run in parallel.
	/// </summary>
	protected Playing () => PlayerPrefs.path = Path.GetTempFileName ();

	public void Dispose () => File.Delete (PlayerPrefs.path);

	protected static void Play (params string[] lines)
	{
		Console.SetIn (new StringReader (string.Join ("\n", lines)));
		Program.Main ();
	}

	protected static void PlayLevel (int level)
	{
		// LevelEnded one below the level lets the menu open it.
		PlayerPrefs.SetInt ("LevelEnded", level - 1);
		Play ("MenuManager LoadLevel " + level, "frames 1");
	}

	protected static void Type (params string[] lines)
	{
		foreach (var line in lines)
			Program.Run (line);
	}

	protected static GameObject Find (string name) => Engine.Named (name);

	protected static T Get<T> (string name) => Engine.Named (name).GetComponent<T> ();

	protected static bool Active (string name) => Engine.Named (name).activeInHierarchy;

	protected static void Near (Vector3 expected, Vector3 actual) => Assert.True ((expected - actual).magnitude < 0.01f, expected + " != " + actual);

	protected static void PointsAt (string arrow, Vector3 target)
	{
		var d = target - Find (arrow).transform.position;
		Near (d * (1 / d.magnitude), Find (arrow).transform.forward);
	}
}
