// Stand-in for the car-controller asset that drives a car; Strelka only switches it off.
// Driving is done by the start's typed commands.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
}
