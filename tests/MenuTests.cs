/*
 * Opens the menu scene on chosen saved progress and checks MenuManager: which panel shows, each
 * level button's stars, lock and number, and which levels LoadLevel lets the player open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Playing {
	/// <summary>
	/// The star sprite's name on a level button's child Image, or null when it has no sprite.
	/// </summary>
	static string StarOf (string level) => Find (level).transform.FindChild ("Image").GetComponent<Image> ().sprite?.name;

	[Fact]
	public void MenuOpensOnMainPanelWithSavedStars ()
	{
		PlayerPrefs.SetInt ("LevelEnded", 2);
		PlayerPrefs.SetInt ("lvl1", 3);
		PlayerPrefs.SetInt ("lvl2", 1);
		Play ("frames 1");
		Assert.Equal (Vector2.zero, Get<RectTransform> ("MainMenu").anchoredPosition);
		Assert.Equal (new Vector2 (10000, 0), Get<RectTransform> ("LevelMenu").anchoredPosition);
		// With LevelEnded 2, levels 1 and 2 show their saved stars, level 3 is open with none, and
		// level 4 is locked.
		Assert.Equal (new[] { "star3", "star1", "star0", "lock" }, new[] { StarOf ("Level1"), StarOf ("Level2"), StarOf ("Level3"), StarOf ("Level4") });
		Assert.Equal ("blocked", Get<Image> ("Level4").sprite.name);
		Assert.False (Find ("Level4").transform.FindChild ("Text").GetComponent<Text> ().enabled);
		Assert.Equal ("button", Get<Image> ("Level3").sprite.name);
	}

	[Fact]
	public void StarButtonsLockPastLevelMaxAndLeaveOddStarsAlone ()
	{
		PlayerPrefs.SetInt ("LevelEnded", 4);
		PlayerPrefs.SetInt ("lvl1", 7);
		Play ();
		// Play with no commands runs no Awake or Start, so the change is in place before
		// MenuManager's Start sees it.
		Get<MenuManager> ("MenuManager").playerInfo.LevelMax = 2;
		Type ("frames 1");
		Assert.Null (StarOf ("Level1"));
		Assert.Equal ("lock", StarOf ("Level3"));
	}

	[Fact]
	public void PanelsShowAndHide ()
	{
		Play ("MenuManager ShowPanel LevelMenu", "MenuManager HidePanel MainMenu");
		Assert.Equal (Vector2.zero, Get<RectTransform> ("LevelMenu").anchoredPosition);
		Assert.Equal (new Vector2 (10000, 0), Get<RectTransform> ("MainMenu").anchoredPosition);
	}

	[Theory]
	[InlineData (1, 2, true)]
	[InlineData (0, 2, false)]
	[InlineData (8, 9, false)]
	public void ChoosingALevelOpensOnlyUpToTheNextAndLevelMax (int ended, int level, bool opens)
	{
		PlayerPrefs.SetInt ("LevelEnded", ended);
		Play ("frames 1");
		var loading = Get<Text> ("Loading");
		Type ("MenuManager LoadLevel " + level);
		Assert.Equal (opens, Find ("GameManager") != null);
		Assert.Equal (opens, loading.enabled);
		Assert.Equal (opens ? level : 0, PlayerPrefs.GetInt ("LevelCurrent"));
	}
}
