using UnityEngine;

public class PeopleStay : MonoBehaviour {


	// Use this for initialization
	void Start () {
		GetComponent<Animation> ().Play ("Idle_Combat_Base");
	}
}
