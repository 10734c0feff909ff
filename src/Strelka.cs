/*
 * Guides the car to a parking target and scores once it stops there. Each frame the arrow turns
 * toward the target's starting position. While the car sits in the target's trigger at almost zero
 * speed, the script adds a win point to AirportManager, moves the view from the car camera to the
 * head camera, shows the gates and removes itself.
 */
using UnityEngine;

public class Strelka : MonoBehaviour {

	public GameObject Target;

	public GameObject StrelkaG;
	public Rigidbody carRG;
	public Vector3 forST;
	public RCCCarControllerV2 RCC;
	public GameObject RCam;
	public GameObject HeadCam;
	public GameObject[] Gates;
	public GameObject Canvas;
	public GameObject ThisBTN;

	// Use this for initialization
	void Start () {
		StrelkaG.SetActive (true);
		RCC = GetComponent<RCCCarControllerV2>();
		carRG = GetComponent<Rigidbody>();
		// The position is captured once, so the arrow keeps pointing where the target stood at
		// Start.
		forST = Target.transform.position;
	}


	void OnTriggerStay(Collider col)
	{
		if (col.gameObject == Target) {
			Debug.Log ("LOLO");
			// The car must be practically stopped; being inside the zone is not enough.
			if (carRG.velocity.magnitude <= 0.1f) 
			{
				// This lookup needs the AirportManager to sit on an object named GameManager.
				GameObject.Find ("GameManager").GetComponent<AirportManager> ().WinPoints++;
				RCC.enabled = false;
				RCam.SetActive (false);
				HeadCam.SetActive (true);
				StrelkaG.SetActive (false);
				// Only this component is removed, at the end of the frame, so the rest of this
				// call still runs and no second point can be scored.
				Destroy (this);
				for (int i = 0; i < Gates.Length; i++) {
					Gates [i].SetActive (true);
				}
				Canvas.SetActive (false);
				ThisBTN.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		StrelkaG.transform.LookAt (forST);
	}
}
