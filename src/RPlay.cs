/*
 * Runs the menu scene. It loads and shows an interstitial ad, shows the saved music and side
 * choices on the button sprites, and writes the preferences that the game scene reads in its
 * Start. Play and PlayForTwo store "2OrNo", reset the scores and load the game scene after a short
 * delay. The side buttons store "redorblu", and a value of 1 makes red the bot side in the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPlay : MonoBehaviour
{
	public GameObject GameTitle;
	public Camera cameran;
	public bool playing;
	public SpriteRenderer buttonMusic;
	public SpriteRenderer buttonInfo;
	public SpriteRenderer RedOrBlu;
	public SpriteRenderer bolbr;
	public SpriteRenderer playre;
	public Sprite[] RedOrBluSprites;
	public Sprite[] RedOrBluBall;
	public Sprite[] RedOrBlupla;
	public Sprite backBut;
	public Sprite infoBut;
	public Sprite[] sprites;
	public GameObject panelInfo;
	public GameObject playbut;
	public GameObject twoplaybut;
	public GameObject multiplayeroj;
	public bool info; //касался кнопки инфо?
	public GoogleMobileAds.Api.InterstitialAd interstitial;
	private GoogleMobileAds.Api.AdRequest request;

	
	// Use this for initialization
	void Start ()
	{
		interstitial =  new GoogleMobileAds.Api.InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		
		if(PlayerPrefs.GetInt("music") == 0){
			buttonMusic.sprite = sprites[0];
		}
		
		else{
			buttonMusic.sprite = sprites[1];
		}
		
		GameTitle.GetComponent<Animation>().Play("Game");
		
		if(PlayerPrefs.GetInt("redorblu") == 0){
			RedOrBlu.sprite = RedOrBluSprites[0];
			bolbr.sprite = RedOrBluBall[1];
			playre.sprite = RedOrBlupla[0];
		}
		
		if(PlayerPrefs.GetInt("redorblu") == 1){
			RedOrBlu.sprite = RedOrBluSprites[1];
			bolbr.sprite = RedOrBluBall[0];
			playre.sprite = RedOrBlupla[1];
		}
		
		// The menu runs at a tenth of normal speed with the physics step scaled to match, and
		// RGame.Start restores it to 1.
		Time.timeScale = 0.1f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// This is checked every frame, so the ad appears in the first frame after it finishes
		// loading.
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(bTouch.GetTouchDown("Play")){
			playing = true;
			GameTitle.GetComponent<Animation>().Play("GameTo");
			// A value of 0 means one human against bots, and PlayForTwo stores 1 for two humans.
			PlayerPrefs.SetInt("2OrNo",0);
			vp_Timer.In(0.1f, () => {
				Application.LoadLevel("Game");
			});
			// These writes run at once, before the delayed load, so the new scene starts from zero
			// scores.
			PlayerPrefs.SetInt("RedNum",0);
			PlayerPrefs.SetInt("BluNum",0);
			PlayerPrefs.SetInt("Firstone",0);
		}


		if(bTouch.GetTouchDown("PlayForTwo")){
			playing = true;
			GameTitle.GetComponent<Animation>().Play("GameTo");
			PlayerPrefs.SetInt("2OrNo",1);
			vp_Timer.In(0.1f, () => {
				Application.LoadLevel("Game");
			});
			PlayerPrefs.SetInt("RedNum",0);
			PlayerPrefs.SetInt("BluNum",0);
			PlayerPrefs.SetInt("Firstone",0);
		}
		
		
		if(bTouch.GetTouchDown("Red")){
			PlayerPrefs.SetInt("redorblu",0);
			RedOrBlu.sprite = RedOrBluSprites[0];
			bolbr.sprite = RedOrBluBall[1];
			playre.sprite = RedOrBlupla[0];
		}
		if(bTouch.GetTouchDown("Blu")){
			PlayerPrefs.SetInt("redorblu",1);
			RedOrBlu.sprite = RedOrBluSprites[1];
			bolbr.sprite = RedOrBluBall[0];
			playre.sprite = RedOrBlupla[1];
		}
		
		if(bTouch.GetTouchDown("Info")){

			// info tracks whether the panel is open, so the same button both opens and closes it.
			if(!info){
				playbut.SetActive(false);
				twoplaybut.SetActive(false);
				panelInfo.SetActive(true);
				buttonInfo.sprite = backBut;
				info = true;
			}

			else{
				playbut.SetActive(true);
				twoplaybut.SetActive(true);
				panelInfo.SetActive(false);
				multiplayeroj.SetActive(false);
				buttonInfo.sprite = infoBut;
				info = false;
			}

		}
		
		if(bTouch.GetTouchDown("Music")){
			// A music value of 0 means on. The flag flips, and AudioManager only changes the loop
			// volume, so the track keeps its place.
			if(PlayerPrefs.GetInt("music") == 0){
				
				Debug.Log("off");
				AudioManager.StopMusic();
				buttonMusic.sprite = sprites[1];
				PlayerPrefs.SetInt("music",1);
			}
			
			else{
				
				Debug.Log("on");
				AudioManager.PlayMusic();
				buttonMusic.sprite = sprites[0];
				PlayerPrefs.SetInt("music",0);
			}
			
		}
		
		if(bTouch.GetTouchDown("Settings")){
			GetComponent<Animation>().Play("settingss");
		}
		
		if(bTouch.GetTouchDown("dntSettings")){
			GetComponent<Animation>().Play("dntsettingss");
		}
		
		if(bTouch.GetTouchDown("Exit")){
			Application.Quit();
		}
		
		if(bTouch.GetTouchDown("bla")){
			Application.OpenURL("www.vk.com");
		}
	}
}
