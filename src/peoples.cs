/*
 * Moves a waiting passenger onto the bus and reports the result to AirportBusMan. Start finds the
 * bus and the boarding point by object name. Each frame, a passenger within 8 units of the point
 * walks toward it while the bus is nearly stopped with its door open. On arrival the passenger
 * adds one to the count and 10 seconds to the timer, then removes itself. If the player hits the
 * passenger at speed, it spawns the doll and takes one off the count instead.
 */
using UnityEngine;

public class peoples : MonoBehaviour {
	private Animator _animator;
	private int _t;
	private Transform boardingPoint;
	private GameObject bus;
	public GameObject doll;

	private bool anim = true;

	public AirportBusMan ABM;
	// Use this for initialization
	void Start () 
	{
		ABM = GameObject.Find ("AirportBus").GetComponent<AirportBusMan>();
		_animator = GetComponent<Animator>();
		_animator.speed = 1f;
		_t = Random.Range (0, 10);
		boardingPoint = GameObject.Find ("ppoint").transform;
		bus = GameObject.Find ("AirportBus");
	}

	// Update is called once per frame
	void Update () 
	{
		// The distance is measured before this frame's step, so the 2.5 check below uses the
		// position from before the move.
		float distanceToPoint = (boardingPoint.position - transform.position).magnitude;

		if (distanceToPoint < 8f) 
		{
			if (bus.GetComponent<Rigidbody>().velocity.magnitude < 1f && ABM.doorisopened)
			{
				_animator.speed = 1f;
				
				transform.LookAt (boardingPoint.position);
				
				Vector3 rot = transform.rotation.eulerAngles;
				
				// Keeps only the yaw, so the passenger stays upright when the point is higher or
				// lower.
				transform.rotation = Quaternion.Euler (new Vector3 (0f, rot.y, 0));
				
				// Walks at 2 units per second along the flattened facing.
				transform.position += 2 * transform.forward * Time.deltaTime;
				
				if (distanceToPoint < 2.5f) 
				{
					// Four arrivals make AirportBusMan finish the stop.
					ABM.curPP++;
					ABM.Timer += 10;
					Destroy (gameObject);
				}
			}
			else
			{
				// The animation is frozen while the passenger waits.
				_animator.speed = 0f;
			}
		}
		else
		{
			_animator.speed = 0f;
		}
			
	}
	
	void OnCollisionEnter(Collision coll){
		if (coll.gameObject.tag == "Player") {
			if (coll.rigidbody.velocity.magnitude > 1f) {
				Instantiate(doll, transform.position, transform.rotation);
				// A count of -1 makes AirportBusMan call Lose.
				ABM.curPP--;
				Destroy (gameObject);
			}
		}
	}
}
