/*
 * While the head touches the ground outside space mode, the player's jump force is zero; leaving
 * the ground restores the value read at Start.
 */
using UnityEngine;

public class RHead : MonoBehaviour
{	
	public RPlayer player;
	private float visotahead;
	public RGame game;
	
	void Start ()
	{
		visotahead = player.visota;
	}

	void OnTriggerStay(Collider other) {
		if(other.CompareTag("Ground") && !game.spacemode){
		player.visota = 0;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.CompareTag("Ground") && !game.spacemode){
		player.visota = visotahead;
		}
	}
}
