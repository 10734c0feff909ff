/*
 * Tracks one play session's state and progress. Awake loads saved level data from PlayerPrefs,
 * resets the star count and enters Play. Gameplay scripts end the session through Win or Lose,
 * which swap the game screen for a result screen. Win also keeps the best star count and advances
 * LevelEnded. LevelRestart, LoadMenu and LoadMenulLevel save progress before they load a scene,
 * and the param_level flag they write tells the menu which panel to open.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;

	public GameState gameState = GameState.Play;

	public string gameURL;

	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
		public int Star;	
	}

	/// <summary>
	/// LevelMax is neither loaded nor saved here. Star is reset to 0 in Awake and is stored only
	/// through the per-level lvl keys.
	/// </summary>
	public PlayerData playerInfo;

	public enum GameState
	{
		Play,
		Pause,
		Win,
		Lose
	}
	
	/// <summary>
	/// Win indexes this with the clamped star count, 0 to 3, so it needs at least four sprites.
	/// </summary>
	public Sprite[] star;

	void Awake()
	{
		LoadPlayerData();

		playerInfo.Star = 0;

		ChangeState ("Play");
	}

	// Update is called once per frame
	void Update ()
	{
		if (gameState == GameState.Play)
		{

		}
	}

	/// <summary>
	/// An unknown name only logs a warning and leaves gameState as it was. Only Play and Pause
	/// change Time.timeScale.
	/// </summary>
	public void ChangeState(string state)
	{
		Debug.Log("Switch game state to " + state);
		
		switch (state)
		{
		case "Play":
			gameState = GameState.Play;
			
			Time.timeScale = 1;
			break;
			
		case "Pause":
			gameState = GameState.Pause;
			
			Time.timeScale = 0;
			break;
			
		case "Win":
			gameState = GameState.Win;
			break;
			
		case "Lose":
			gameState = GameState.Lose;
			break;
			
		default:
			Debug.LogWarning("STATE NOT FOUND!");
			break;
		}
	}

	
	public void LevelRestart()
	{
		// Saving first lets Awake in the reloaded scene read the current progress, including a
		// LevelEnded raised by Win.
		SavePlayerData ();

		// Time.timeScale is global and outlasts a scene load, so the slow-down from Lose or the
		// stop from Pause is undone here.
		Time.timeScale = 1;
		Application.LoadLevel ("game");
	}

	public void LoadMenu()
	{
		// A value of 0 makes MenuManager open on the main menu; LoadMenulLevel writes 1 to open
		// the level list instead.
		PlayerPrefs.SetInt ("param_level", 0);

		SavePlayerData ();
		
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}

	public void LoadMenulLevel()
	{
		
		PlayerPrefs.SetInt ("param_level", 1);
		
		SavePlayerData ();
		
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
	

	
	public void Lose()
	{
		gameState = GameState.Lose;

		// Time runs at 30% rather than stopping, so the scene keeps moving in slow motion behind
		// the lose screen.
		Time.timeScale = 0.3f;

		Debug.Log ("Lose");
		
		//show screen
		screenGame.SetActive(false);
		
		screenLose.SetActive(true);
	}
	
	public void Win()
	{
		gameState = GameState.Win;
		
		Debug.Log ("Win " + playerInfo.Star + " stars");

		//show screen
		screenGame.SetActive(false);
		
		screenWin.SetActive(true);
		
		//update data
		playerInfo.Star = Mathf.Clamp(playerInfo.Star, 0, 3);
		
		SetLevelStar(playerInfo.Star);
		
		// LevelEnded only grows, so replaying an earlier level leaves it alone. It reaches
		// PlayerPrefs only when a later restart or menu load calls SavePlayerData.
		if (playerInfo.LevelCurrent > playerInfo.LevelEnded)
			playerInfo.LevelEnded = playerInfo.LevelCurrent;
		
		//show star image
		screenWin.transform.Find("Image").GetComponent<Image>().sprite = star[playerInfo.Star];
	}
	
	/// <summary>
	/// A missing key leaves that field at its current value, which on first run is the serialized
	/// default.
	/// </summary>
	void LoadPlayerData()
	{
		if (PlayerPrefs.HasKey ("LevelCurrent"))
			playerInfo.LevelCurrent = PlayerPrefs.GetInt ("LevelCurrent");
		
		if (PlayerPrefs.HasKey ("LevelEnded"))
			playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
		
		if (PlayerPrefs.HasKey ("Score"))
			playerInfo.Score = PlayerPrefs.GetInt("Score");
	}
	
	void SavePlayerData()
	{
		PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", playerInfo.Score);
		
		PlayerPrefs.Save ();
	}
	
	int GetLevelStar()
	{
		int stars = 0;
		
		// For example, LevelCurrent 3 reads the key lvl3; if that key is absent, the method
		// returns 0.
		string key = "lvl" + playerInfo.LevelCurrent.ToString();
		
		if (PlayerPrefs.HasKey(key))
		{
			stars = PlayerPrefs.GetInt(key);
		}
		
		return stars;
	}
	
	/// <summary>
	/// Keeps the best result. If lvl3 holds 2, a call with 1 is ignored and a call with 3
	/// overwrites it. A first completion always writes.
	/// </summary>
	void SetLevelStar(int stars)
	{
		int prevStars = 0;
		
		string key = "lvl" + playerInfo.LevelCurrent.ToString();
		
		if (PlayerPrefs.HasKey(key))
		{
			prevStars = PlayerPrefs.GetInt(key);
			
			if (prevStars < stars)
			{
				PlayerPrefs.SetInt (key, stars);
				
				Debug.Log ("saved stars: ");
				Debug.Log (stars);
			}
		}
		else
		{
			PlayerPrefs.SetInt (key, stars);
			
			Debug.Log ("saved stars: ");
			Debug.Log (stars);
		}
	}
	
	public void OpenGameURL()
	{
		Application.OpenURL(gameURL);
	}
}
