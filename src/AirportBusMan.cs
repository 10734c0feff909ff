using UnityEngine;
using UnityEngine.UI;

public class AirportBusMan : MonoBehaviour {

	public GameObject[] Stop;
	public int curPP;
	public bool doorisopened = false;
	public int StopNmb;							// Рандомные точки

	public GameObject DoorBTN;
	public GameObject people;
	public GameObject peoplesStay;
	public GameObject StrelkaG;
	public GameObject pppoint;
	public bool nextckp;
	public Vector3 forST;
	public float Timer;

	public GameManager GM;
	public Text TimerText;

	// Use this for initialization
	void Start () {
		// Starts frozen; TimeOn, wired to a UI button, resumes time after the tutorial.
		Time.timeScale = 0;
		// Round length in seconds; each boarded passenger adds 10.
		Timer = 300;
		for (int i = 0; i < Stop.Length; i++)
		{
			Stop[i].SetActive(false);
		}
		StartMission ();
	}


	public void OnTriggerStay(Collider other)			// Зона где нужно нажать кнопку
	{
		if (other.CompareTag("Stop")) 
		{
			DoorBTN.SetActive(true);
		}
    }

	public void OnTriggerExit(Collider other)			// Зона где показывалась кнопка
	{
		if (other.CompareTag("Stop")) 
		{
			DoorBTN.SetActive(false);
		}
	}


	public void TimeOn(){						// Время для обучения :D
		Time.timeScale = 1;
	}


	public void DOOROPN()
	{
		doorisopened = !doorisopened;
	}

	public void StartMission()					// Выбор точки куда ехать
	{
		// Picks any index from 0 to Stop.Length-1; an empty Stop array throws here.
		StopNmb = Random.Range (0, Stop.Length);
		Stop [StopNmb].SetActive (true);
		Instantiate (people, Stop[StopNmb].transform.position, Quaternion.identity);

		forST = Stop [StopNmb].transform.position;
	}

	public void StopMission()					// Костыль..Избежание повторения позиции точки
	{
		for (int i = 0; i < Stop.Length; i++)
		{
			Stop[i].SetActive(false);
		}
		if (StopNmb >= (Stop.Length-1)) 
		{
			StopNmb = 0;
		}
		// Shows the stop after StopNmb; wraps to index 1 when StopNmb is last, so index 0 is never
		// chosen here.
		Stop [StopNmb + 1].SetActive (true);

		forST = Stop [StopNmb + 1].transform.position;

		// Reset so Update deactivates index 0 next time, not the stop just shown.
		StopNmb = 0;
		// Allows NextCKP to finish this leg when the bus reaches the drop-off stop.
		nextckp = true;
	}

	public void CloseMission()					// Заполнение пассажирами
	{
		curPP = 0;
		for (int i = 0; i < Stop.Length; i++)
		{
			Stop[i].SetActive(false);
		}
		// Spawns the standing passengers at pppoint to show the bus has been emptied.
		Instantiate (peoplesStay, pppoint.transform.position, pppoint.transform.rotation);
		nextckp = false;
		StartMission ();
	}

	public void NextCKP()						// Если были ограничения то обходим их ии даем успешно закончить точку
	{
		if (nextckp) {
			// Only acts after StopMission set nextckp, so early presses do nothing.
			CloseMission ();
		}
	}

	// Update is called once per frame
	void Update () 								// Апдейт для UI стрелочки и определения сколько пассажиров вышло и пора ли кончать миссию
	{
		StrelkaG.transform.LookAt (forST);
		// Four boarded passengers complete a pickup and send the bus to the next stop.
		if (curPP >= 4) 
		{	
			Stop [StopNmb].SetActive (false);
			StopMission ();
			DoorBTN.SetActive (false);
			curPP = 0;
		}
		// A passenger hit before anyone boards drives curPP to -1 and loses; with riders aboard it
		// only lowers the count.
		if (curPP <= -1) 
		{
			GM.Lose ();
		}

		Timer -= Time.deltaTime;
		// Clamped to zero so the display never shows a negative time.
		if (Timer <= 0) {
			Timer = 0;
			GM.Lose ();
		}
		// Custom numeric format: 12.345 renders as "Time Left 12.35".
		TimerText.text = Timer.ToString ("Time Left 00.00");
	}
}
