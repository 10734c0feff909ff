/*
 * Plays levels through typed commands and checks GameManager and AirportManager: the stands, gates
 * and tutorial each level opens, parking and winning, stars and saved progress, the crash, pause,
 * and leaving for the menu or a restart. A car is parked by sending its OnTriggerStay with its own
 * target as the argument.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Playing {
	static GameManager GM => Get<GameManager> ("GameManager");

	/// <summary>
	/// Car N's target is Target N, so Park (3) types "Car3 OnTriggerStay Target3".
	/// </summary>
	static void Park (int car) => Type ($"Car{car} OnTriggerStay Target{car}");

	[Theory]
	[InlineData (1, new[] { 2 }, 1, "Tut1")]
	[InlineData (2, new[] { 1, 2, 3 }, 1, "Tut2")]
	[InlineData (3, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, 2, "Tut3")]
	[InlineData (7, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }, 3, "Tut3")]
	public void LevelSetupOpensItsStandsAndGatesAndWinsWhenAllAreParked (int level, int[] stands, int gates, string tutorial)
	{
		PlayLevel (level);
		Assert.Equal (stands, Enumerable.Range (1, 13).Where (i => Active ("Stand" + i)));
		Assert.True (Active (tutorial));
		Assert.Equal (level != 1, Active ("CarBTN1") && Active ("CarBTN3"));
		// Every car but the first is parked, so the level must not be won until the last one is.
		foreach (var car in stands.Skip (1))
			Park (car);
		Type ("frames 1");
		Assert.False (Active ("screenWin"));
		Park (stands[0]);
		Type ("frames 1");
		Assert.True (Active ("screenWin"));
		Assert.Equal (new[] { true, gates > 1, gates > 2 }, new[] { Active ("Gate1"), Active ("Gate2"), Active ("Gate3") });
	}

	[Fact]
	public void GameStartsFrozenUntilTimeOn ()
	{
		PlayLevel (1);
		Type ("frames 5");
		// Time stays frozen through the frames, so deltaTime is 0 and the 300-second timer does
		// not move.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (300, Get<AirportBusMan> ("AirportBus").Timer);
		Type ("AirportBus TimeOn");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ParkingCountsOnceOnlyWhenTheCarIsStill ()
	{
		PlayLevel (2);
		PointsAt ("Arrow1", Find ("Target1").transform.position);
		// Moving at 0.5 the car is not parked and keeps its controller; at 0.1 it parks, and
		// parking again still counts one point.
		Type ("velocity Car1 0.5 0 0");
		Park (1);
		Assert.True (Get<RCCCarControllerV2> ("Car1").enabled);
		Type ("velocity Car1 0.1 0 0");
		Park (1);
		Park (1);
		Assert.Equal (1, Get<AirportManager> ("GameManager").WinPoints);
		Assert.False (Get<RCCCarControllerV2> ("Car1").enabled);
		Assert.Equal (new[] { false, true, false, false, false, true, true, true }, new[] { "RCam1", "HeadCam1", "Arrow1", "Canvas1", "CarBTN1", "Gate1", "Gate2", "Gate3" }.Select (Active));
	}

	[Fact]
	public void WinningShowsTheStarsAndRaisesProgress ()
	{
		PlayLevel (1);
		Park (2);
		Type ("frames 1");
		Assert.Equal (GameManager.GameState.Win, GM.gameState);
		Assert.False (Active ("screenGame"));
		Assert.Equal ("star0", Find ("screenWin").transform.Find ("Image").GetComponent<Image> ().sprite.name);
		Assert.True (PlayerPrefs.HasKey ("lvl1"));
		Assert.Equal (1, GM.playerInfo.LevelEnded);
	}

	[Fact]
	public void WinningAnEarlierLevelAgainLowersNeitherStarsNorProgress ()
	{
		// Level 1 already holds 2 stars and level 4 is reached, so LevelEnded is 3; winning level
		// 1 again must keep both.
		PlayerPrefs.SetInt ("lvl1", 2);
		PlayLevel (4);
		Type ("GameManager LoadMenulLevel", "MenuManager LoadLevel 1", "frames 1");
		Park (2);
		Type ("frames 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("lvl1"));
		Assert.Equal (3, GM.playerInfo.LevelEnded);
	}

	[Fact]
	public void CrashLosesInSlowMotion ()
	{
		PlayLevel (1);
		Type ("Aircraft OnCollisionEnter AirportBus");
		Assert.True (Active ("screenLose"));
		Assert.False (Active ("screenGame"));
		// A crash slows time to 0.3 instead of stopping it.
		Assert.Equal (0.3f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesPlayResumesAndAnUnknownStateIsKept ()
	{
		PlayLevel (1);
		Type ("GameManager ChangeState Pause");
		Assert.Equal ((GameManager.GameState.Pause, 0f), (GM.gameState, Time.timeScale));
		Type ("GameManager ChangeState Play");
		Assert.Equal ((GameManager.GameState.Play, 1f), (GM.gameState, Time.timeScale));
		// Fly is no GameState name.
		Type ("GameManager ChangeState Fly");
		Assert.Equal (GameManager.GameState.Play, GM.gameState);
	}

	[Fact]
	public void LeavingSavesProgressAndOpensTheChosenScreen ()
	{
		PlayLevel (1);
		Park (2);
		Type ("frames 1", "GameManager LevelRestart", "frames 1");
		Assert.False (Active ("screenWin"));
		Assert.Equal (1, GM.playerInfo.LevelEnded);
		Type ("GameManager LoadMenu", "frames 1");
		Assert.Equal (Vector2.zero, Get<RectTransform> ("MainMenu").anchoredPosition);
		Type ("MenuManager LoadLevel 2", "frames 1", "GameManager LoadMenulLevel", "frames 1");
		Assert.Equal (Vector2.zero, Get<RectTransform> ("LevelMenu").anchoredPosition);
		Assert.Equal (new Vector2 (10000, 0), Get<RectTransform> ("MainMenu").anchoredPosition);
		Assert.Equal (0, PlayerPrefs.GetInt ("param_level"));
	}

	[Fact]
	public void OpenGameURLHandsOnTheAddress ()
	{
		PlayLevel (1);
		var output = new StringWriter ();
		// Application.OpenURL here prints the address, so it is read from the captured console
		// output.
		var console = Console.Out;
		Console.SetOut (output);
		Type ("GameManager OpenGameURL");
		Console.SetOut (console);
		Assert.Contains (GM.gameURL, output.ToString ());
	}
}
