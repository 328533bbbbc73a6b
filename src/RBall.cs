using UnityEngine;

public class RBall : MonoBehaviour
{
	public SpriteRenderer redNum;
	public SpriteRenderer bluNum;
	public Sprite[] numbers;
	public bool RestartGame; // a goal is in and the round restarts soon
	public bool GameOver;

	void Update ()
	{
		if(GameOver){
			GameOver = false;
			Application.LoadLevel("Game");
		}
	}

	// A goal trigger is tagged after the team that defends it, so the other team scores.
	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("RedGoal") && !RestartGame){
			Goal("BluNum", bluNum);
		}
		if(other.CompareTag("BluGoal") && !RestartGame){
			Goal("RedNum", redNum);
		}
	}

	void Goal(string key, SpriteRenderer num){
		// RGame.Start indexes numbers with the stored score, so it stops at the last digit.
		int score = PlayerPrefs.GetInt(key);
		if(score < numbers.Length - 1){
			score++;
		}
		PlayerPrefs.SetInt(key, score);
		num.sprite = numbers[score];
		AudioManager.PlayWhistleSound();
		Time.timeScale = 0.1f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		RestartGame = true;
		vp_Timer.In(0.2f, () => {
			Application.LoadLevel("Game");
		});
	}

	void OnCollisionEnter(Collision collision) {
		AudioManager.PlayBallSound(collision.relativeVelocity.magnitude / 10);
	}
}
