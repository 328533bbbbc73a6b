/*
 * While the ball is inside this trigger, bot jump rolls use maxRange 50 instead of 80, so bots
 * jump more often.
 */
using UnityEngine;

public class RTriggerAI : MonoBehaviour
{
	public RGame gameController;

	public void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Ball")){
			gameController.maxRange = 50;
		}
	}

	public void OnTriggerExit(Collider other) {
		if(other.CompareTag("Ball")){
			gameController.maxRange = 80;
		}
	}
}
