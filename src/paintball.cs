using UnityEngine;

public class paintball : MonoBehaviour
{
	public GameObject bullet;
	public float force;

	// Fires one paint ball from the weapon along the way it faces.
	public void Strike(){
		bullet.transform.position = transform.position;
		bullet.SetActive(true);
		bullet.GetComponent<Rigidbody>().AddForce(transform.right * force);
	}
}
