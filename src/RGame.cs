/*
 * Sets up and runs one match. Awake draws a random visual and physics mode, Start decides from
 * saved preferences which side the bots play and schedules the ball, and Update turns touch
 * buttons into presses and releases for each side's two players. Modes set flags such as
 * paintmode, halflifemode and spacemode that other scripts read in their Start or triggers; this
 * works because every Awake in a scene finishes before any Start. Bot sides jump through JumpRed
 * and JumpBlu, which share the jumping and botsjump flags with RPlayer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RGame : MonoBehaviour
{
	public bool spacemode;
	public bool buhoymode;
	public bool paintmode;
	public bool halflifemode;
	public bool AIBlu; 
	public bool AIRed;
	public GameObject ball;
	public RBall ballr;
	public float startTime;
	public Color[] colorsGround;
	public GameObject snow;
	public Material ushanka;
	public Material groundMat;
	public Material sky;
	public Material backpack;
	public Material pivo;
	public Color[]skycolors;
	public RPlayer player;
	public RPlayer player1;
	public RPlayer player2;
	public RPlayer player3;
	public Cloth[] clothsBLU;
	public Cloth[] clothsRED;
	public Sprite[] cosmoCloths;
	public Sprite[] aquaCloths;
	public Sprite[] halfLifeCloths;
	public Sprite[] haloCloths;
	public GameObject Panel;
	private float randomv;
	private float ainum;
	public int maxRange = 80; // default = 80
	public float randoom;
	public CameraFollow cameramain;
	public GameObject camera;
	public bool jumping;
	public GameObject regions;
	public GameObject redRegion;
	public GameObject bluRegion;
	public bTouchButtonNGUI redb;
	public bTouchButtonNGUI blub;
	public GameObject spacevorota;
	public GameObject aqua;
	public GameObject[]ballons;
	public PhysicMaterial mat;
	public BoxCollider ground;
	private bool botsjump;
	private int randommode; 
	
	void Awake()
	{	
		// Range with ints excludes the top, so randommode is 0 to 9. Values 3, 4, 6, 7 and 9 pick
		// a mode, and the other five fall back to the default, about half the time.
		randommode = UnityEngine.Random.Range(0, 10);

		switch(randommode){
		case 3: //снежка

			// Each mode first runs DefaultMode, so its own sprites, colors and gravity overwrite
			// the default ones.
			DefaultMode();
			SnowMode();
		break;

		case 9:
			DefaultMode();
			spacemode = true; 
			SpaceMode();
		break;

		case 4:

			DefaultMode();
			// Aqua also sets spacemode, so heads touching the ground keep their jump force in this
			// mode too.
			spacemode = true; 
			AquaMode();

		break;

		case 6:

			DefaultMode();
			halflifemode = true;
			HalfLifeMode();

		break;

		case 7:

			DefaultMode();
			HaloMode();

		break;

		default:

			DefaultMode();

		break;
		}

		if(!halflifemode){
			
			// pokazatel is 0 to 3. A value of 2 shows the pivo material and any other value hides
			// it, while 1 also turns on paint mode.
			int pokazatel = UnityEngine.Random.Range(0,4);

			if(pokazatel == 2){

				pivo.color = new Color(1,1,1,1); 
			}

			else{
				pivo.color = new Color(1,1,1,0);
			}

			if(pokazatel == 1){
				paintmode = true; 
				}
		}

		if(halflifemode){

			pivo.color = new Color(1,1,1,0); 
		}
	}

	void Start()
	{
		// Saved scores are used as indexes into the number sprites, so they must stay within that
		// array.
		ballr.redNum.sprite = ballr.numbers[PlayerPrefs.GetInt("RedNum")];
		ballr.bluNum.sprite = ballr.numbers[PlayerPrefs.GetInt("BluNum")];
		vp_Timer.In(startTime, () => {
			ball.SetActive(true);
		});
		// fixedDeltaTime follows timeScale at 0.02 per unit, so physics steps stay in proportion
		// after the menu's 0.1 slow motion.
		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;

		// With "2OrNo" at 1, both sides are human. Otherwise "redorblu" 1 gives red to the bots
		// and 0 gives blue to them, and that side's touch region is hidden.
		if(PlayerPrefs.GetInt("2OrNo") == 1){
			AIRed = false; 
			AIBlu = false;
		}

		if(PlayerPrefs.GetInt("redorblu") == 1 && PlayerPrefs.GetInt("2OrNo") == 0){
			player.isAI = true;
			player1.isAI = true;
			redRegion.SetActive(false);
			AIRed = true;
		}

		if(PlayerPrefs.GetInt("redorblu") == 0 &&  PlayerPrefs.GetInt("2OrNo") == 0){
			player2.isAI = true;
			player3.isAI = true; 
			bluRegion.SetActive(false);
			AIBlu = true;
		}

		if(!AIBlu){
			bluRegion.SetActive(true); 
		}

		if(!AIRed){
			redRegion.SetActive(true);
		}

	}

	void HalfLifeMode(){
		
		clothsBLU[0].spriteRendener.sprite = halfLifeCloths[2];
		clothsBLU[0].spriteRendenerLeg.sprite = halfLifeCloths[3];
		clothsBLU[1].spriteRendener.sprite = halfLifeCloths[2];
		clothsBLU[1].spriteRendenerLeg.sprite = halfLifeCloths[3];
		clothsBLU[0].spriteRendenerArm.sprite = halfLifeCloths[0];
		clothsBLU[1].spriteRendenerArm.sprite = halfLifeCloths[1];
		clothsRED[0].spriteRendener.sprite = halfLifeCloths[2];
		clothsRED[0].spriteRendenerLeg.sprite = halfLifeCloths[3];
		clothsRED[1].spriteRendener.sprite = halfLifeCloths[2];
		clothsRED[1].spriteRendenerLeg.sprite = halfLifeCloths[3];
		clothsRED[0].spriteRendenerArm.sprite = halfLifeCloths[0];
		clothsRED[1].spriteRendenerArm.sprite = halfLifeCloths[1];
	}

	void HaloMode(){
		clothsBLU[0].spriteRendener.sprite = haloCloths[2];
		clothsBLU[0].spriteRendenerLeg.sprite = haloCloths[3];
		clothsBLU[1].spriteRendener.sprite = haloCloths[2];
		clothsBLU[1].spriteRendenerLeg.sprite = haloCloths[3];
		clothsBLU[0].spriteRendenerArm.sprite = haloCloths[0];
		clothsBLU[1].spriteRendenerArm.sprite = haloCloths[1];
		clothsRED[0].spriteRendener.sprite = haloCloths[2];
		clothsRED[0].spriteRendenerLeg.sprite = haloCloths[3];
		clothsRED[1].spriteRendener.sprite = haloCloths[2];
		clothsRED[1].spriteRendenerLeg.sprite = haloCloths[3];
		clothsRED[0].spriteRendenerArm.sprite = haloCloths[0];
		clothsRED[1].spriteRendenerArm.sprite = haloCloths[1];
	}

	void SnowMode(){
		groundMat.color = colorsGround[1]; 
		sky.color = skycolors[0];
		ushanka.color = new Color(1,1,1,1);
		ground.material = mat;
	}

	void SpaceMode(){
		clothsBLU[0].spriteRendener.sprite = cosmoCloths[0];
		clothsBLU[0].spriteRendenerLeg.sprite = cosmoCloths[1];
		clothsBLU[1].spriteRendener.sprite = cosmoCloths[0];
		clothsBLU[1].spriteRendenerLeg.sprite = cosmoCloths[1];
		clothsBLU[0].spriteRendenerArm.sprite = cosmoCloths[4];
		clothsBLU[1].spriteRendenerArm.sprite = cosmoCloths[5];
		clothsRED[0].spriteRendener.sprite = cosmoCloths[2];
		clothsRED[0].spriteRendenerLeg.sprite = cosmoCloths[3];
		clothsRED[1].spriteRendener.sprite = cosmoCloths[2];
		clothsRED[1].spriteRendenerLeg.sprite = cosmoCloths[3];
		clothsRED[0].spriteRendenerArm.sprite = cosmoCloths[4];
		clothsRED[1].spriteRendenerArm.sprite = cosmoCloths[5];
		groundMat.color = colorsGround[2];
		spacevorota.SetActive(true);
		// Weaker gravity and a jump force of 2000 on all four players give low-gravity play, and
		// ballons needs at least four entries.
		Physics.gravity = new Vector3(0, -0.5f , 0);

		for(int i = 0;i <= 3;i++){
			ballons[i].SetActive(true);
		}

		sky.color = skycolors[1];
		player.visota = 2000;
		player1.visota = 2000;
		player2.visota = 2000;
		player3.visota = 2000;
	}

	void AquaMode(){
		aqua.SetActive(true);
		clothsBLU[0].spriteRendener.sprite = aquaCloths[0];
		clothsBLU[0].spriteRendenerLeg.sprite = aquaCloths[1];
		clothsBLU[1].spriteRendener.sprite = aquaCloths[0];
		clothsBLU[1].spriteRendenerLeg.sprite = aquaCloths[1];
		clothsBLU[0].spriteRendenerArm.sprite = aquaCloths[4];
		clothsBLU[1].spriteRendenerArm.sprite = aquaCloths[5];
		clothsRED[0].spriteRendener.sprite = aquaCloths[2];
		clothsRED[0].spriteRendenerLeg.sprite = aquaCloths[3];
		clothsRED[1].spriteRendener.sprite = aquaCloths[2];
		clothsRED[1].spriteRendenerLeg.sprite = aquaCloths[3];
		clothsRED[0].spriteRendenerArm.sprite = aquaCloths[4];
		clothsRED[1].spriteRendenerArm.sprite = aquaCloths[5];
		clothsBLU[0].backpack.sprite = aquaCloths[6];
		clothsBLU[1].backpack.sprite = aquaCloths[6];
		clothsRED[0].backpack.sprite = aquaCloths[6];
		clothsRED[1].backpack.sprite = aquaCloths[6];
		groundMat.color = colorsGround[3];
		// Aqua has the weakest gravity of the modes, at -0.3.
		Physics.gravity = new Vector3(0, -0.3f , 0);

		for(int i = 0;i <= 3;i++){
			ballons[i].SetActive(true);
		}

		sky.color = skycolors[2];
		player.visota = 2000;
		player1.visota = 2000;
		player2.visota = 2000;
		player3.visota = 2000;
	}

	void DefaultMode(){
		// Restores the normal clothes through Go, hides the ushanka with zero alpha and sets the
		// normal gravity of -4.
		clothsRED[0].Go();
		clothsRED[1].Go();
		clothsBLU[0].Go();
		clothsBLU[1].Go();
		groundMat.color = colorsGround[0];
		sky.color = skycolors[0];
		ushanka.color = new Color(1,1,1,0);
		Physics.gravity = new Vector3(0, -4f , 0);
		sky.color = skycolors[0];
	}
	
	void Update()
	{	
			
			// Any click hides both touch regions, so they show only until the first input.
			if(Input.GetMouseButtonDown(0)){
			bluRegion.SetActive(false);
			redRegion.SetActive(false);
			}

		if(bTouch.GetTouchDown("restart")){
			Time.timeScale = 1;
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
			// Restart switches back to full speed, flags GameOver on the ball and makes the camera
			// follow obj.
			ballr.GameOver = true;
			cameramain.ok = true;
		}
		if(bTouch.GetTouchDown("menu")){
			PlayerPrefs.SetInt("musicon",0);
			PlayerPrefs.SetInt("RedNum",0);
			PlayerPrefs.SetInt("BluNum",0);
			cameramain.ok = true;
			vp_Timer.In(0.2f, () => {
				Application.LoadLevel("Menu");
			});
		}
		
		// Touches for a side are ignored while bots control it.
		if(bTouch.GetTouchDown("red") && !AIRed){
			player.GetKeyDown();
			player1.GetKeyDown();
		}
		if(bTouch.GetTouchUp("red") && !AIRed){
			player.GetKeyUp();
			player1.GetKeyUp();
		}


		if(bTouch.GetTouchDown("blu") && !AIBlu){
			player2.GetKeyDown();
			player3.GetKeyDown();
		}
		if(bTouch.GetTouchUp("blu") && !AIBlu){
			player2.GetKeyUp();
			player3.GetKeyUp();
		}
	
		

		// A new timer is scheduled every frame, so many callbacks are pending at once; each draws
		// ainum and fires a jump on 14 or 45 (87 and 101 lie beyond maxRange), about 2.5% at 80
		// and 4% at 50.
		Random0();
		vp_Timer.In(randomv, () => {
			Random1();
			if(ainum == 14 || ainum == 45 || ainum == 87 || ainum == 101){
				// botsjump lets only one bot jump run at a time, and it is cleared in the release
				// timer of JumpRed or JumpBlu.
				if(AIRed && !botsjump){
					botsjump = true;
					JumpRed();
				}

				if(AIBlu && !botsjump){
					botsjump = true;
					JumpBlu();
				}
			}
		});
	}

	/// <summary>
	/// Presses both red players, then releases them after a random hold of 0.1 to 0.8 seconds
	/// stored in randoom. RPlayer.Go reads that same randoom for its own reset timer, so both
	/// timers end together.
	/// </summary>
	public void JumpRed(){
		player.GetKeyDown();
		player1.GetKeyDown();
		jumping = true;
		Random2();
		vp_Timer.In(randoom, () => {
			jumping = false;
			player.GetKeyUp();
			player1.GetKeyUp();
			botsjump = false;
		});
	}


	public void JumpBlu(){
		player2.GetKeyDown();
		player3.GetKeyDown();
		jumping = true;
		Random2();
		vp_Timer.In(randoom, () => {
			jumping = false;
			player2.GetKeyUp();
			player3.GetKeyUp();
			botsjump = false;
		});
	}

	/// <summary>
	/// Does the same as the menu touch, but also restores normal speed before the scene load.
	/// </summary>
	public void ToMenu(){
		Time.timeScale = 1;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		PlayerPrefs.SetInt("musicon",0);
		PlayerPrefs.SetInt("RedNum",0);
		PlayerPrefs.SetInt("BluNum",0);
		cameramain.ok = true;
		vp_Timer.In(0.2f, () => {
			Application.LoadLevel("Menu");
		});

	}

	void Random0(){
		randomv = UnityEngine.Random.Range(0.5f, 3f);
	}

	void Random1(){
		// maxRange is an int, so ainum takes whole values from 0 to maxRange - 1.
		ainum = UnityEngine.Random.Range(0, maxRange);
	}

	public void Random2(){
		randoom = UnityEngine.Random.Range(0.1f, 0.8f);
	}
}
