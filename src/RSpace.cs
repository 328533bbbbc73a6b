using UnityEngine;

public class RSpace : MonoBehaviour
{
	/// <summary>
	/// Holds a single flag and does nothing on start.
	/// </summary>
	public bool space;
	// Use this for initialization
	void Start ()
	{
		
	}
}
