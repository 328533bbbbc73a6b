/*
 * Drives one player body. GetKeyDown swings the leg hinge with footDown and, when grounded, pushes
 * the body up by visota, while GetKeyUp swings the leg back with footUp. RGame calls these for
 * human touches and bot jumps. With isAI set, Update also casts two short rays and starts a side
 * jump through Go when one hits the ball. The ground trigger callbacks keep Grounded up to date.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RPlayer : MonoBehaviour
{
	public bool isAI;
	public bool Started;
	public bool jumping;
	public RGame game;
	public CapsuleCollider coll;
	public string key;
	public bool Grounded;
	public float visota;
	public GameObject com;
	public float maxLimit;
	public float footUp;
	public float footDown;
	public bool jump;
	public GameObject leg;
	public Material Skin;
	public AudioSource audioJump;
	public AudioClip[] clips;
	public HingeJoint jointe;
	public GameObject com1;
	public GameObject com2;
	public GameObject paintweapon; 
	public GameObject fomkaweapon;
	public GameObject bullet1;
	private float ainum;
	private float randomv;
	
	// Use this for initialization
	void Start ()
	{

		// RGame's Awake has already set the mode flags, so unused weapons are hidden here.
		if(!game.paintmode){
			paintweapon.SetActive(false);
		}

		if(!game.halflifemode){
			fomkaweapon.SetActive(false);
		}

		JointLimits limits = jointe.limits;
		limits.max = -1f;	
		rigidbody.centerOfMass = com.transform.localPosition;

		int num = UnityEngine.Random.Range(0,7);
		if(num == 0){
			Skin.color = new Color(0.83137256f, 0.6431373f, 0.4745098f, 1);
		}
		if(num == 1){
			Skin.color = new Color(0.96862745f, 0.88235295f, 0.7411765f, 1);
		}
		if(num == 2){
			Skin.color = new Color(0.95686275f, 0.7764706f, 0.56078434f, 1);
		}
		if(num == 3){
			Skin.color = new Color(0.92941177f, 0.7176471f, 0.43529412f, 1);
		}
		if(num == 4){
			Skin.color = new Color(0.9647059f, 0.84313726f, 0.31764707f, 1);
		}
		if(num == 5){
			Skin.color = new Color(0.4627451f, 0.28235295f, 0.1764706f, 1);
		}
		if(num == 6 || num == 7){
			Skin.color = new Color(0.28235295f, 0.21568628f, 0.15686275f, 1);
		}

		
	}
	
	void Update ()
	{
		if(isAI){
		RaycastHit hit;
		// Rays of 0.1 units go back from com1 and forward from com2, and a hit on a "ballcol"
		// collider counts as the ball being close.
		Ray ray = new Ray(com1.transform.position, -com1.transform.right);
		if(Physics.Raycast(ray, out hit, 0.1f))
		{
			if(hit.collider.tag == "ballcol"){
				Go();
			}
		}

		RaycastHit hit1;
		Ray ray1 = new Ray(com2.transform.position, com2.transform.right);
		if(Physics.Raycast(ray1, out hit1, 0.1f))
		{
			if(hit1.collider.tag == "ballcol"){
				Go();
			}
		}
		}	
	}

	void Go(){
		// Started and game.jumping stop a second jump while one is held. The reset waits
		// game.randoom, the hold that JumpRed or JumpBlu has just drawn.
		if(key == "red" && !Started && !game.jumping){
			game.JumpRed();
			Started = true;
			vp_Timer.In(game.randoom, () => {
				Started = false;
				jumping = false;
			});
		}

		if(key == "blu" && !Started && !game.jumping){
			game.JumpBlu();
			Started = true;
			vp_Timer.In(game.randoom, () => {
				Started = false;
				jumping = false;
			});
		}
	}
	
	public void GetKeyUp(){
		// Collisions between layers 8 and 13 are off while the button is released and back on
		// while it is pressed.
		Physics.IgnoreLayerCollision(8,13,true);
		// JointLimits and JointMotor are structs, so each is copied, changed and assigned back to
		// the joint.
		JointLimits limits = jointe.limits;
		JointMotor motor = jointe.motor;
		motor.targetVelocity = footUp;
		limits.max = -1f;
		jointe.motor = motor;
		jointe.limits = limits;
		jump = false;
		rigidbody.centerOfMass = com.transform.localPosition;
		if(game.paintmode){
			paintball script = paintweapon.GetComponent<paintball>();
			script.Strike();
		}

	}
	
	public void GetKeyDown(){
		Physics.IgnoreLayerCollision(8,13,false);
		JointLimits limits = jointe.limits;
		JointMotor motor = jointe.motor;
		motor.targetVelocity = footDown;
		limits.max = maxLimit;
		jointe.motor = motor;
		jointe.limits = limits;
		rigidbody.centerOfMass = new Vector3(0,0,0);

		if(Grounded && Time.timeScale != 0.1f){
		AudioManager.PlayJumpSound();
		}	
		
		// Pressing in the air sets jump, which blocks the push until a release, so holding through
		// a landing gives no second push.
		if(Grounded && !jump){
		rigidbody.AddRelativeForce(0, visota, 0);
		}
		
		if(Grounded == false){
		jump = true;
		}
		
	}
	
	public void OnTriggerExit(Collider other) {

		if(other.CompareTag("Ground")){
			Grounded = false;
		}
		
	}
	
	public void OnTriggerStay(Collider other) {
		
		if(other.CompareTag("Ground")){
			Grounded = true;
		}
	}
}
