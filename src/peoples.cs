using UnityEngine;

public class peoples : MonoBehaviour {
	private Animator _a;
	private int _t;
	private Transform p;
	private GameObject car;
	public GameObject doll;

	private bool anim = true;

	public AirportBusMan ABM;
	// Use this for initialization
	void Start () 
	{
		// Scene objects named "AirportBus" and "ppoint" must exist or Start throws.
		ABM = GameObject.Find ("AirportBus").GetComponent<AirportBusMan>();
		_a = GetComponent<Animator>();
		_a.speed = 1f;
		// _t is assigned here but not read in the shown code.
		_t = Random.Range (0, 10);
		p = GameObject.Find ("ppoint").transform;
		car = GameObject.Find ("AirportBus");
	}

	// Update is called once per frame
	void Update () 
	{
		float _distanceToPoint = (p.position - transform.position).magnitude;

			// Passengers walk only within 8 units of ppoint, with the bus below speed 1 and doors
			// open.
			if (_distanceToPoint < 8f) 
		{
			if (car.GetComponent<Rigidbody>().velocity.magnitude < 1f && ABM.doorisopened)
			{
				_a.speed = 1f;
				
				transform.LookAt (p.position);
				
				Vector3 rot = transform.rotation.eulerAngles;
				
				// Keeps only yaw so the walker stays upright while facing the door.
				transform.rotation = Quaternion.Euler (new Vector3 (0f, rot.y, 0));
				
				transform.position += 2 * transform.forward * Time.deltaTime;
				
				// Boards within 2.5 units, giving the bus 10 extra seconds.
				if (_distanceToPoint < 2.5f) 
				{
					ABM.curPP++;
					ABM.Timer += 10;
	        		Destroy (gameObject);
				}
			}
			else
			{
				_a.speed = 0f;
			}
		}
		else
		{
			_a.speed = 0f;
		}
			
	}
	
	void OnCollisionEnter(Collision coll){
				if (coll.gameObject.tag == "Player") {
			// Only a Player body moving faster than 1 knocks a passenger down and lowers the
			// count.
			if (coll.rigidbody.velocity.magnitude > 1f) {
				GameObject doll1 = (GameObject)Instantiate(doll, transform.position, transform.rotation); 
				ABM.curPP--;
				Destroy (gameObject);
			}
		}
	}
}
