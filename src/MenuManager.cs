/*
 * Drives the main menu and the level list. Start picks the panel to show from the param_level flag
 * that the game scene leaves. It then loads progress from the same PlayerPrefs keys GameManager
 * writes, and it paints each level button as locked, next to play, or with its saved stars.
 * LoadLevel stores the chosen level as LevelCurrent and loads the game scene, where GameManager
 * reads it back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class MenuManager : MonoBehaviour {
	public RectTransform MainMenu;
	public RectTransform LevelMenu;

	public Sprite blocked;
	/// <summary>
	/// Indexes 0 to 3 are star counts and index 4 is the locked image, so at least five sprites are
	/// needed.
	/// </summary>
	public Sprite[] star;

	public GameObject[] lvlButton;
	public GameObject textLoading;

	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;
		public int LevelEnded;
		public int LevelMax;
		public int Score;
	}

	/// <summary>
	/// LevelMax is not read from PlayerPrefs, so its serialized value caps both LoadLevel and the
	/// unlocked buttons.
	/// </summary>
	public PlayerData playerInfo;

	// Use this for initialization
	void Start ()
	{
		// The level list is hidden first so the main menu shows by default; only a param_level of
		// 1 swaps the panels.
		HidePanel(LevelMenu);

		if (PlayerPrefs.HasKey ("param_level"))
		{
			if (PlayerPrefs.GetInt("param_level") == 1)
			{
				ShowPanel(LevelMenu);
				
				HidePanel(MainMenu);
				
				// The flag is cleared so the next menu visit opens on the main menu unless the
				// game scene sets it again.
				PlayerPrefs.SetInt ("param_level", 0);
			}
		}
		
		LoadPlayerData();

		UpdateStars(lvlButton.Length);
	}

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

	public void ShowPanel(RectTransform panelRect)
	{
		panelRect.anchoredPosition = Vector2.zero;
	}
	
	public void HidePanel(RectTransform panelRect)
	{
		// Panels are moved 10000 units to the right, off screen, rather than deactivated.
		panelRect.anchoredPosition = new Vector2(10000, 0);
	}

	public void LoadLevel(int levelID)
	{
		// Allows any finished level plus the next one. With LevelEnded 2 and LevelMax 10, IDs up
		// to 3 load and 4 is ignored.
		if (levelID <= playerInfo.LevelEnded + 1 && levelID <= playerInfo.LevelMax)
		{
			playerInfo.LevelCurrent = levelID;

			SavePlayerData();

			textLoading.GetComponent<Text>().enabled = true;

			Debug.Log ("Level " + levelID + " loaded");

			Application.LoadLevel ("game");
		}
	}

	/// <summary>
	/// Button i stands for level i+1. With LevelEnded 2 and LevelMax 10, buttons 0 and 1 show stars
	/// from lvl1 and lvl2. Button 2 shows empty stars as the next level, and buttons 3 and up are
	/// locked.
	/// </summary>
	void UpdateStars(int n)
	{
		for (int i = 0; i < n; i++)
		{
			if (i > playerInfo.LevelEnded || playerInfo.LevelMax <= i)
			{
				lvlButton[i].transform.FindChild ("Image").GetComponent<Image>().sprite = star[4];
				
				lvlButton[i].transform.FindChild ("Text").GetComponent<Text>().enabled = false;
				
				lvlButton[i].GetComponent<Image>().sprite = blocked;
			}
			else if (i == playerInfo.LevelEnded)
			{
				lvlButton[i].transform.FindChild ("Image").GetComponent<Image>().sprite = star[0];
			}
			else
			{
				int stars = 0;
				
				string key = "lvl" + (i + 1).ToString();
				
				if (PlayerPrefs.HasKey(key))
				{
					stars = PlayerPrefs.GetInt(key);
				}
				
				// A stored value outside 0 to 3 leaves the button's image unchanged.
				if (stars >= 0 && stars < 4)
				{
					lvlButton[i].transform.FindChild ("Image").GetComponent<Image>().sprite = star[stars];
				}
			}
		}
	}
}
