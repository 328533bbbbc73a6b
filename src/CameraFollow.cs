/*
 * Eases an orthographic camera toward the ball each frame, or toward obj once ok is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour
{
	public GameObject ball;
	public Camera rCamera;
	public RBall ballScript;
	Transform b;
	Transform t;
	Camera c;
	float oz;
	float y;
	public bool ok;
	public GameObject obj;
	
	void Start()
	{	
		t = transform; 
		b = ball.transform;
		c = rCamera;
		oz = c.orthographicSize;
		y = t.position.y;
		
		t.position = new Vector3 (-5, 0.3f, 0);
	}
	
	void Update()
	{	
		if(ok){
			b = obj.transform;
		}
		
		// In 0.1 time scale with a restart pending, the camera tracks half the ball's x and a
		// fifth of its y at z 0. Otherwise it tracks a ninth of x at the starting height and z
		// -10.
		if (Time.timeScale == 0.1f && ballScript.RestartGame && !ok) {
			c.orthographicSize = Mathf.Lerp (c.orthographicSize, oz, 0.4f * Time.deltaTime);
			t.position = Vector3.Lerp (t.position, new Vector3 (b.position.x / 2, b.position.y / 5), 13f * Time.deltaTime);
		} 

		else {	
			c.orthographicSize = Mathf.Lerp (c.orthographicSize, oz, 1 * Time.deltaTime);
			t.position = Vector3.Lerp (t.position, new Vector3 (b.position.x / 9, y, -10), 10f * Time.deltaTime);
		}
	}
}
