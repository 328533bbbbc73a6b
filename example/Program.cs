// The example plays the engine's part: it builds the Menu and Game scenes in code, as the scene
// files would, runs the frames, and turns each typed line into a touch, a key, a physics message
// or a move, then runs about a second of frames.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Test sessions and a console both drive this class. Start builds the menu, and Type feeds one
/// line at a time, so a caller can check the printed output after each line.
/// </summary>
public static class Program
{
	/// <summary>
	/// Reads standard input until ReadLine gives null at its end. Blank lines are passed on too:
	/// they split into no words and so reach the "? " branch of Type.
	/// </summary>
	public static void Main ()
	{
		Start();
		string line;
		while((line = Console.ReadLine()) != null){
			Type(line);
		}
	}

	/// <summary>
	/// Both builders must be registered before the first load, because LoadLevel only records the
	/// name and RunFrame calls levels[name]() at the end of a frame. Of the two frames run here,
	/// the first ends by building the menu. The second runs Awake, Start and one Update on its
	/// components.
	/// </summary>
	public static void Start ()
	{
		Application.levels["Menu"] = Menu;
		Application.levels["Game"] = Game;
		Application.LoadLevel("Menu");
		Run(2);
	}

	/// <summary>
	/// The branches are tried in order, and the order decides ambiguous lines. A single word that
	/// names a touch button is a touch before it is tried as a key. A three-word line whose last
	/// two words are numbers is a move: "ball 0.15 0" moves the ball, while "zone OnTriggerEnter
	/// ball" falls through to the plain message branch.
	/// </summary>
	public static void Type (string line)
	{
		// Empty entries are dropped, so repeated spaces never produce empty words.
		string[] w = line.Split(new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Both lookups happen before any branch is chosen, and either may be null. In the stub,
		// Find also matches hidden objects.
		GameObject o = w.Length > 0 ? GameObject.Find(w[0]) : null;
		GameObject other = w.Length > 2 ? GameObject.Find(w[2]) : null;
		KeyCode key;
		float x, y;
		int frames = 70;
		if(w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)){
			// One second of game time at 60 frames per second, so "wait 1" gives 60 frames. The
			// cast truncates: "wait 0.01" gives 0 frames, yet the status line is still printed.
			frames = (int)(x * 60);
		}
		else if(w.Length == 1 && o != null && o.GetComponent<bTouchButtonNGUI>() != null){
			Input.Press(KeyCode.Mouse0);
			o.SendMessage("OnPress", true);
			Run(1);
			o.SendMessage("OnPress", false);
		}
		else if(w.Length == 1 && Enum.TryParse(w[0], out key)){
			Input.Press(key);
		}
		else if(w.Length == 3 && o != null && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)){
			// z is kept. Setting position rather than localPosition means a child object's offset
			// is worked out against its parent.
			o.transform.position = new Vector3(x, y, o.transform.position.z);
		}
		else if(w.Length >= 3 && o != null && other != null && w[1].StartsWith("OnCollision")){
			// A missing fourth word gives a speed of 5. float.Parse throws on a fourth word that
			// is not a number. Example: "ball OnCollisionEnter player2 8" gives relativeVelocity
			// (8, 0, 0), magnitude 8, and RBall plays the ball sound at 8 / 10 = 0.8.
			float speed = w.Length > 3 ? float.Parse(w[3], CultureInfo.InvariantCulture) : 5;
			o.SendMessage(w[1], new Collision{ collider = other.GetComponent<Collider>(), relativeVelocity = new Vector3(speed, 0, 0) });
		}
		else if(w.Length == 3 && o != null && other != null){
			// Passes the other object's Collider. GetComponent matches subclasses, so ground's
			// BoxCollider is found, and an object without one gives null.
			o.SendMessage(w[1], other.GetComponent<Collider>());
		}
		else{
			// Unknown lines run no frames and print no status.
			Console.WriteLine("? " + line);
			return;
		}
		Run(frames);
		// Each scene has an object named "camera" with a Camera. If a level load happened during
		// the frames, the newly built camera is the one reported.
		GameObject camera = GameObject.Find("camera");
		Console.WriteLine("-- time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", camera at " + camera.transform.position + " size " + camera.GetComponent<Camera>().orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
	}

	static void Run (int frames)
	{
		for(int i = 0; i < frames; i++){
			Application.RunFrame();
		}
	}

	/// <summary>
	/// Runs with Debug muted, so the sprites and hidden objects set here print nothing. The clip
	/// names are what the stub prints in its "plays" lines.
	/// </summary>
	static void Menu ()
	{
		AudioManager audio = Add<AudioManager>("AudioManager");
		audio.clips = new AudioClip[5];
		string[] clips = { "Jump", "Whoosh", "Ball", "Whistle", "Loop" };
		for(int i = 0; i < 5; i++){
			audio.clips[i] = new AudioClip{ name = clips[i] };
		}
		RPlay play = Add<RPlay>("RPlay");
		// The Animation sits on the RPlay object itself, so its plays print as "RPlay: animation
		// …".
		play.gameObject.AddComponent<Animation>();
		play.GameTitle = Add<Animation>("GameTitle").gameObject;
		play.cameran = Add<Camera>("camera");
		play.buttonMusic = Button("Music").AddComponent<SpriteRenderer>();
		play.buttonInfo = Button("Info").AddComponent<SpriteRenderer>();
		play.RedOrBlu = Add<SpriteRenderer>("RedOrBlu");
		play.bolbr = Add<SpriteRenderer>("bolbr");
		play.playre = Add<SpriteRenderer>("playre");
		play.RedOrBluSprites = Sprites("RedOrBluSprites", 2);
		play.RedOrBluBall = Sprites("RedOrBluBall", 2);
		play.RedOrBlupla = Sprites("RedOrBlupla", 2);
		play.sprites = Sprites("sprites", 2);
		play.backBut = new Sprite{ name = "backBut" };
		play.infoBut = new Sprite{ name = "infoBut" };
		play.panelInfo = Hidden("panelInfo");
		play.playbut = Button("Play");
		play.twoplaybut = Button("PlayForTwo");
		play.multiplayeroj = Hidden("multiplayeroj");
		// No field holds these buttons; they exist so that typing their name finds a
		// bTouchButtonNGUI and becomes a touch.
		foreach(string name in new string[]{ "Red", "Blu", "Settings", "dntSettings", "Exit", "bla" }){
			Button(name);
		}
		RLocalization localization = Add<RLocalization>("RLocalization");
		localization.spriteLocalization = localization.gameObject.AddComponent<SpriteRenderer>();
		localization.englishLanguage = new Sprite{ name = "englishLanguage" };
		localization.russianLanguage = new Sprite{ name = "russianLanguage" };
	}

	static void Game ()
	{
		RGame game = Add<RGame>("RGame");
		game.startTime = 1;
		game.colorsGround = new Color[]{ new Color(0.3f, 0.6f, 0.2f, 1), new Color(1, 1, 1, 1), new Color(0.4f, 0.4f, 0.4f, 1), new Color(0.9f, 0.8f, 0.5f, 1) };
		game.skycolors = new Color[]{ new Color(0.5f, 0.8f, 1, 1), new Color(0, 0, 0.1f, 1), new Color(0, 0.3f, 0.6f, 1) };
		game.ushanka = new Material{ name = "ushanka" };
		game.groundMat = new Material{ name = "groundMat" };
		game.sky = new Material{ name = "sky" };
		game.backpack = new Material{ name = "backpack" };
		game.pivo = new Material{ name = "pivo" };
		game.mat = new PhysicMaterial{ name = "mat" };
		game.cosmoCloths = Sprites("cosmoCloths", 6);
		game.aquaCloths = Sprites("aquaCloths", 7);
		game.halfLifeCloths = Sprites("halfLifeCloths", 4);
		game.haloCloths = Sprites("haloCloths", 4);
		game.snow = new GameObject("snow");
		game.spacevorota = Hidden("spacevorota");
		game.aqua = Hidden("aqua");
		game.ballons = new GameObject[4];
		for(int i = 0; i < 4; i++){
			game.ballons[i] = Hidden("ballons" + i);
		}
		game.Panel = new GameObject("Panel");
		game.regions = new GameObject("regions");
		game.redRegion = new GameObject("redRegion");
		game.bluRegion = new GameObject("bluRegion");
		game.redb = Button("red").GetComponent<bTouchButtonNGUI>();
		game.blub = Button("blu").GetComponent<bTouchButtonNGUI>();
		Button("restart");
		Button("menu");
		game.ground = Add<BoxCollider>("ground");
		game.ground.gameObject.tag = "Ground";
		game.ground.transform.position = new Vector3(0, -3, 0);
		// Goals are tagged after the team that defends them, so entering bluGoal scores for red in
		// RBall.
		Add<Collider>("redGoal").gameObject.tag = "RedGoal";
		Add<Collider>("bluGoal").gameObject.tag = "BluGoal";
		Add<RTriggerAI>("zone").gameController = game;

		RBall ball = Add<RBall>("ball");
		ball.gameObject.tag = "Ball";
		ball.gameObject.AddComponent<Collider>();
		// Layer 2 makes the stub's Raycast skip the ball object itself. Rays can hit only the
		// child "ballcol" at the same position, which has its own Collider.
		ball.gameObject.layer = 2;
		ball.transform.position = new Vector3(0, 2, 0);
		Child("ballcol", ball, 0, 0).AddComponent<Collider>().gameObject.tag = "ballcol";
		ball.redNum = Add<SpriteRenderer>("redNum");
		ball.bluNum = Add<SpriteRenderer>("bluNum");
		ball.numbers = Sprites("numbers", 10);
		// While inactive, the ball gets no Awake, Start or Update, and messages sent to it are
		// dropped.
		ball.gameObject.SetActive(false);
		game.ball = ball.gameObject;
		game.ballr = ball;

		// Named "camera" so that the status line in Type finds it.
		CameraFollow follow = Add<CameraFollow>("camera");
		follow.rCamera = follow.gameObject.AddComponent<Camera>();
		follow.rCamera.orthographicSize = 5;
		follow.transform.position = new Vector3(0, 1, -10);
		follow.ball = ball.gameObject;
		follow.ballScript = ball;
		follow.obj = new GameObject("obj");
		game.cameramain = follow;
		game.camera = follow.gameObject;

		RPlayer[] players = new RPlayer[4];
		game.clothsRED = new Cloth[2];
		game.clothsBLU = new Cloth[2];
		for(int i = 0; i < 4; i++){
			RPlayer p = players[i] = Add<RPlayer>("player" + i);
			// Gives x = -3, -1, 1 and 3 for players 0 to 3; players 0 and 1 are red, 2 and 3 blu.
			p.transform.position = new Vector3(i * 2 - 3, 0, 0);
			p.key = i < 2 ? "red" : "blu";
			p.game = game;
			p.visota = 300;
			p.maxLimit = 60;
			p.footUp = -500;
			p.footDown = 500;
			p.gameObject.AddComponent<Rigidbody>();
			p.jointe = p.gameObject.AddComponent<HingeJoint>();
			p.com = Child("player" + i + "com", p, 0, -0.2f);
			p.com1 = Child("player" + i + "com1", p, -0.3f, 0);
			p.com2 = Child("player" + i + "com2", p, 0.3f, 0);
			p.paintweapon = Child("player" + i + "paint", p, 0.3f, 0.2f);
			paintball gun = p.paintweapon.AddComponent<paintball>();
			gun.force = 500;
			// Strike moves this bullet to the gun, shows it and pushes it along transform.right,
			// which the stub fixes at (1, 0, 0), so the force prints as (500, 0, 0).
			gun.bullet = Hidden("player" + i + "paintball");
			gun.bullet.AddComponent<Rigidbody>();
			p.fomkaweapon = Child("player" + i + "crowbar", p, 0.3f, 0.2f);
			p.Skin = new Material{ name = "Skin" + i };
			// Sent during the build, before any Awake, so each player's handler runs once against
			// the ground; anything it prints is muted.
			p.gameObject.SendMessage("OnTriggerStay", game.ground);

			RHead head = Add<RHead>("head" + i);
			head.player = p;
			head.game = game;

			Cloth cloth = p.gameObject.AddComponent<Cloth>();
			cloth.spriteRendener = Add<SpriteRenderer>("player" + i + "body");
			cloth.spriteRendenerLeg = Add<SpriteRenderer>("player" + i + "leg");
			cloth.spriteRendenerArm = Add<SpriteRenderer>("player" + i + "arm");
			cloth.backpack = Add<SpriteRenderer>("player" + i + "backpack");
			cloth.body = new Sprite{ name = "body" + i };
			cloth.leg = new Sprite{ name = "leg" + i };
			cloth.arm = new Sprite{ name = "arm" + i };
			(i < 2 ? game.clothsRED : game.clothsBLU)[i % 2] = cloth;
		}
		game.player = players[0];
		game.player1 = players[1];
		game.player2 = players[2];
		game.player3 = players[3];
	}

	/// <summary>
	/// The new GameObject joins the scene list in its constructor, so it is found by name at once.
	/// </summary>
	static T Add<T> (string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Button (string name)
	{
		return Add<bTouchButtonNGUI>(name).gameObject;
	}

	static GameObject Hidden (string name)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The parent is set before localPosition, so the child's position reads as the parent's
	/// position plus (x, y).
	/// </summary>
	static GameObject Child (string name, Component parent, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Names are the field name plus the index, for example Sprites("numbers", 10) gives numbers0
	/// to numbers9. The tests match these names in "sprite" lines.
	/// </summary>
	static Sprite[] Sprites (string field, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++){
			sprites[i] = new Sprite{ name = field + i };
		}
		return sprites;
	}
}
