/*
 * Sets up an airport level from GM.playerInfo.LevelCurrent and decides when that level is won.
 * Start enables the aircraft point groups, gates and tutorial panel that match the level band.
 * Strelka raises WinPoints each time a vehicle is parked. Update calls GM.Win once the count
 * reaches the level's target. Level values below 1 match no branch, so they enable nothing and
 * never win.
 */
using UnityEngine;

public class AirportManager : MonoBehaviour

{
	public GameObject[] Aircraftpoints1;			// Сколько точек активно
	public GameObject[] Aircraftpoints2;
	public GameObject[] Aircraftpoints3;

	public GameObject[] CarsBTN1;					// Какие машины разрешить взять

	public GameObject Gate1;						// Какие ворота закрыть
	public GameObject Gate2;
	public GameObject Gate3;

	public int WinPoints;							// Сколько миссий выполнено

	public GameObject Tut1;
	public GameObject Tut2;
	public GameObject Tut3;

	public GameManager GM;

	// Use this for initialization
	void Start () 
	{
		if (GM.playerInfo.LevelCurrent == 1) // важно
		{
			// Level 1 uses only the second point of the first group and the second car button, and
			// it hides the other two buttons.
			Aircraftpoints1 [1].SetActive(true);
			CarsBTN1 [1].SetActive (true);
			CarsBTN1 [0].SetActive (false);
			CarsBTN1 [2].SetActive (false);
			Gate1.SetActive (true);

			Tut1.SetActive (true);
		}
		else if (GM.playerInfo.LevelCurrent == 2 || GM.playerInfo.LevelCurrent == 4)
		{
			for (int i = 0; i < Aircraftpoints1.Length; i++)
			{
				Aircraftpoints1[i].SetActive(true);
			}
			Gate1.SetActive (true);

			Tut2.SetActive (true);
		}
		else if (GM.playerInfo.LevelCurrent == 3 || GM.playerInfo.LevelCurrent == 5 || GM.playerInfo.LevelCurrent == 6)
		{
			for (int i = 0; i < Aircraftpoints1.Length; i++)
			{
				Aircraftpoints1[i].SetActive(true);
			}

			for (int i = 0; i < Aircraftpoints2.Length; i++)
			{
				Aircraftpoints2[i].SetActive(true);
			}
			Gate1.SetActive (true);
			Gate2.SetActive (true);

			Tut3.SetActive (true);
		}
		else if (GM.playerInfo.LevelCurrent >= 7)
		{
			for (int i = 0; i < Aircraftpoints1.Length; i++)
			{
				Aircraftpoints1[i].SetActive(true);
			}
		
			for (int i = 0; i < Aircraftpoints2.Length; i++)
			{
				Aircraftpoints2[i].SetActive(true);
			}
		
			for (int i = 0; i < Aircraftpoints3.Length; i++)
			{
				Aircraftpoints3[i].SetActive(true);
			}

			Gate1.SetActive (true);
			Gate2.SetActive (true);
			Gate3.SetActive (true);

			Tut3.SetActive (true);
		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Targets by level band: 1 for level 1, 3 for levels 2 and 4, 8 for levels 3, 5 and 6, and
		// 13 from level 7 on. This if stands apart from the chain below, but no level value
		// matches both.
		if (GM.playerInfo.LevelCurrent == 1)
		{
			// This is applied again on every frame, so Gate2 and Gate3 stay off on this level even
			// if other code turns them on.
			Gate2.SetActive (false);
			Gate3.SetActive (false);
			// Win runs again on every later frame while the count is still met. SetLevelStar only
			// ever raises the saved stars, so repeated calls store nothing lower.
			if (WinPoints >= 1) 
			{
				GM.Win ();
			}
		}


		if (GM.playerInfo.LevelCurrent == 2 || GM.playerInfo.LevelCurrent == 4)
		{
			Gate2.SetActive (false);
			Gate3.SetActive (false);
			if (WinPoints >= 3) 
			{
				GM.Win ();
			}
		}
		else if (GM.playerInfo.LevelCurrent == 3 || GM.playerInfo.LevelCurrent == 5 || GM.playerInfo.LevelCurrent == 6)
		{
			Gate3.SetActive (false);
			if (WinPoints >= 8) 
			{
				GM.Win ();
			}
		}
		else if (GM.playerInfo.LevelCurrent >= 7) 
		{
			if (WinPoints >= 13) 
			{
				GM.Win ();
			}
		}
	}
}
