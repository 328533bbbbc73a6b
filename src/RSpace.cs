using UnityEngine;

/// <summary>
/// Holds a single flag and does nothing on start.
/// </summary>
public class RSpace : MonoBehaviour
{
	public bool space;
	// Use this for initialization
	void Start ()
	{
		
	}
}
