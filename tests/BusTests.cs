/*
 * Plays the bus part of level 1 through typed commands: the lit pick-up stop and its arrow, the
 * door button, passengers boarding and walking, the drop-off that starts a new pick-up, running
 * passengers over and the countdown. Each test starts the level afresh, then reads AirportBusMan's
 * fields or the scene's objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BusTests : Playing {
	static AirportBusMan Bus => Get<AirportBusMan> ("AirportBus");

	static GameObject LitStop () => Bus.Stop.Single (s => s.activeSelf);

	/// <summary>
	/// The bus's ppoint child sits 2 along x from the bus, so gap is ppoint's distance from the lit
	/// stop: gap 4 leaves ppoint 4 short of it.
	/// </summary>
	static void DriveToPassengers (float gap, float speed = 0, bool door = true)
	{
		var stop = LitStop ().transform.position;
		Type ("AirportBus TimeOn", $"move AirportBus {stop.x - 2 - gap} 0 {stop.z}", $"velocity AirportBus {speed} 0 0");
		if (door)
			Type ("AirportBus DOOROPN");
	}

	[Fact]
	public void PickUpLightsOneStopWithPassengersAndPointsTheArrowAtIt ()
	{
		PlayLevel (1);
		var stop = LitStop ().transform.position;
		Near (stop, Bus.forST);
		Near (stop, GameObject.Find ("People").transform.position);
		Assert.Equal (4, Enumerable.Range (1, 4).Count (i => GameObject.Find ("Passenger" + i) != null));
		PointsAt ("BusArrow", stop);
	}

	[Fact]
	public void DoorButtonShowsInsideAStopAndTheDoorToggles ()
	{
		PlayLevel (1);
		Type ("AirportBus OnTriggerStay Stop1");
		Assert.True (Active ("DoorBTN"));
		Type ("AirportBus OnTriggerExit Stop1");
		Assert.False (Active ("DoorBTN"));
		Type ("AirportBus DOOROPN");
		Assert.True (Bus.doorisopened);
		Type ("AirportBus DOOROPN");
		Assert.False (Bus.doorisopened);
	}

	[Fact]
	public void PassengersBoardAndFourLightTheDropOffStop ()
	{
		PlayLevel (1);
		// The stop expected to light after boarding: the next one after index StopNmb, or Stop[1]
		// when StopNmb is 3 or more.
		var next = Bus.StopNmb >= 3 ? Bus.Stop[1] : Bus.Stop[Bus.StopNmb + 1];
		DriveToPassengers (4);
		Type ("frames 10");
		Assert.InRange (Bus.curPP, 1, 3);
		// One second has passed, taking the 300-second timer to 299, and each boarded passenger
		// adds 10: two aboard give 319.
		Assert.Equal (299 + 10 * Bus.curPP, Bus.Timer, 2);
		Type ("frames 10");
		Assert.Equal (new[] { next }, Bus.Stop.Where (s => s.activeSelf));
		Near (next.transform.position, Bus.forST);
		Assert.True (Bus.nextckp);
		// Twenty frames of 0.1 s in all and four aboard: 300 - 2 + 4 × 10 = 338.
		Assert.Equal (338, Bus.Timer, 2);
	}

	[Theory]
	[InlineData (2, 0, false)]
	[InlineData (2, 1, true)]
	[InlineData (8.5f, 0, true)]
	public void PassengersStayPutWithTheDoorShutTheBusMovingOrTheDoorFar (float gap, float speed, bool door)
	{
		PlayLevel (1);
		var at = Find ("Passenger1").transform.position;
		DriveToPassengers (gap, speed, door);
		Type ("frames 10");
		Assert.Equal (at, Find ("Passenger1").transform.position);
		Assert.Equal (0, Get<Animator> ("Passenger1").speed);
	}

	[Fact]
	public void DropOffBringsStandingPassengersAndStartsANewPickUp ()
	{
		PlayLevel (1);
		DriveToPassengers (4);
		Type ("frames 20", "AirportBus NextCKP");
		Assert.False (Bus.nextckp);
		Near (LitStop ().transform.position, GameObject.Find ("Passenger1").transform.position);
		Type ("frames 1");
		var standing = GameObject.Find ("PeopleStay");
		Assert.Equal ("Idle_Combat_Base", standing.GetComponent<Animation> ().playing);
		Near (Find ("pppoint").transform.position, standing.transform.position);
	}

	[Fact]
	public void EarlyDropOffAndASlowHitDoNothing ()
	{
		PlayLevel (1);
		var stop = LitStop ();
		Type ("AirportBus NextCKP", "velocity AirportBus 1 0 0", "Passenger1 OnCollisionEnter AirportBus", "frames 1");
		Assert.Null (GameObject.Find ("PeopleStay"));
		Assert.Same (stop, LitStop ());
		Assert.NotNull (GameObject.Find ("Passenger1"));
		Assert.Equal (0, Bus.curPP);
	}

	[Fact]
	public void RunningOverAPassengerLeavesARagdollAndLosesWithNobodyAboard ()
	{
		PlayLevel (1);
		// With one aboard, the first hit only empties the bus; the second, with nobody aboard,
		// loses.
		Bus.curPP = 1;
		Type ("velocity AirportBus 5 0 0", "Passenger1 OnCollisionEnter AirportBus", "frames 1");
		Assert.Null (GameObject.Find ("Passenger1"));
		Assert.NotNull (GameObject.Find ("Ragdoll"));
		Assert.Equal ((0, false), (Bus.curPP, Active ("screenLose")));
		Type ("Passenger2 OnCollisionEnter AirportBus", "frames 1");
		Assert.True (Active ("screenLose"));
	}

	[Fact]
	public void TimerCountsDownWhileTimeRunsAndLosesAtZero ()
	{
		PlayLevel (1);
		Type ("AirportBus TimeOn", "frames 10");
		Assert.Equal ("Time Left 299.00", Get<Text> ("TimerText").text);
		// Two frames of 0.1 s would take the timer 0.15 below zero; it must stop at exactly 0.
		Bus.Timer = 0.05f;
		Type ("frames 2");
		Assert.Equal ((0f, true), (Bus.Timer, Active ("screenLose")));
		Assert.Equal ("Time Left 00.00", Get<Text> ("TimerText").text);
	}
}
