using UnityEngine;

public class CrashSkript : MonoBehaviour {

	public GameManager GM;
	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		// Any collision with an object not named exactly "Player" ends the game.
		if (col.gameObject.name != "Player") 
		{
			GM.Lose ();
		}
	} 
	
	// Update is called once per frame
	void Update () {
	
	}
}
