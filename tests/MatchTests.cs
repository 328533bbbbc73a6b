/*
 * Drives a match in the Game scene through typed lines and checks the lines printed for sprites,
 * forces, hinge motors, sounds and level loads. Each test opens with Start and the menu's Play or
 * other lines. It then reads or sets fields on scripts found by name, such as RGame.maxRange and
 * CameraFollow.ok, along with PlayerPrefs and Time.timeScale. The seed chooses the mode, as the
 * comments beside it say.
 */
using UnityEngine;
using Xunit;

public class MatchTests : Session
{
	[Fact]
	public void ThemedModeDressesThePlayersAndTheBallComesAfterStartTime ()
	{
		seed = 8; // space mode
		string run = Start("Play");
		Assert.Contains("player2body: sprite cosmoCloths0", run);
		Assert.Contains("player0arm: sprite cosmoCloths4", run);
		Assert.Contains("gravity (0, -0.5, 0)", run);
		Assert.Contains("material sky: colour (0, 0, 0.1, 1)", run);
		Assert.Contains("material groundMat: colour (0.4, 0.4, 0.4, 1)", run);
		Assert.Contains("spacevorota: shown", run);
		Assert.Contains("redNum: sprite numbers0", run);
		// The ball is still hidden when Start returns; it only appears after one more second.
		Assert.DoesNotContain("ball: shown", run);
		Assert.Contains("ball: shown", Type("wait 1"));
	}

	[Fact]
	public void TouchKicksAndJumpsTheHumanTeamOnly ()
	{
		Start("Play");
		Find<RGame>("RGame").maxRange = 1; // the computer's timers draw no jump
		string touch = Type("red");
		// The "\n" pins the order: the motor line is followed directly by the Jump sound.
		Assert.Contains("player0: hinge motor 500\nAudioManager: plays Jump", touch);
		Assert.Contains("player0: relative force (0, 300, 0)", touch);
		Assert.Contains("player1: relative force (0, 300, 0)", touch);
		Assert.Contains("player0: hinge motor -500", touch);
		// In one-player mode blu is the computer's team, so touching its button pushes no blu
		// player.
		Assert.DoesNotContain("player2: relative force", Type("blu"));
	}

	[Fact]
	public void ComputerJumpsFromItsTimersAndWhenItsRaysFindTheBall ()
	{
		Start("Play");
		Assert.Contains("player2: relative force (0, 300, 0)", Type("wait 5"));
		RGame game = Find<RGame>("RGame");
		Type("zone OnTriggerEnter ball");
		Assert.Equal(50, game.maxRange);
		Type("zone OnTriggerExit ball");
		Assert.Equal(80, game.maxRange);
		game.maxRange = 1;
		Type("wait 1");
		// The ball object is on layer 2, so any ray hit here comes from its child ballcol.
		Assert.Contains("player2: relative force (0, 300, 0)", Type("ball 0.15 0"));
	}

	[Fact]
	public void HeadOnTheGroundStopsTheJumpOutsideSpaceAndAqua ()
	{
		Start("Play", "head0 OnTriggerStay ground");
		Assert.Contains("player0: relative force (0, 0, 0)", Type("red"));
		Type("head0 OnTriggerExit ground");
		Assert.Contains("player0: relative force (0, 300, 0)", Type("red"));
		seed = 11; // aqua mode
		Start("Play", "head0 OnTriggerStay ground");
		Assert.Contains("player0: relative force (0, 2000, 0)", Type("red"));
	}

	[Fact]
	public void GoalScoresWhistlesSlowsAndRestartsTheRoundWithTheScore ()
	{
		Start("Play", "wait 1");
		// Relative velocity 8 gives a ball sound volume of 8 / 10 = 0.8.
		Assert.Contains("AudioManager: plays Ball (volume 0.8", Type("ball OnCollisionEnter player2 8"));
		string goal = Type("ball OnTriggerEnter bluGoal");
		// bluGoal is blu's own goal, so RedNum goes from 0 to 1.
		Assert.Contains("redNum: sprite numbers1\nAudioManager: plays Whistle", goal);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(GameObject.Find("camera").transform.position.z > -5);
		// At time scale 0.1, each frame adds 0.1 / 60 s, so the first 70 frames cover about 0.117
		// s. The second goal therefore arrives while RestartGame is still set and scores nothing.
		// The 0.2 s timer fires during these frames and loads Game.
		string restart = Type("ball OnTriggerEnter redGoal", "wait 1");
		Assert.DoesNotContain("bluNum: sprite numbers1", restart);
		Assert.Contains("load level Game", restart);
		Assert.Contains("redNum: sprite numbers1", restart);
		Assert.Equal(1, PlayerPrefs.GetInt("RedNum"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ScoreStopsAtTheLastDigit ()
	{
		Start("Play", "wait 1");
		PlayerPrefs.SetInt("BluNum", 9);
		// 9 is numbers.Length - 1, so Goal leaves the score at 9.
		Assert.Contains("bluNum: sprite numbers9", Type("ball OnTriggerEnter redGoal", "wait 2"));
		Assert.Equal(9, PlayerPrefs.GetInt("BluNum"));
	}

	[Fact]
	public void RestartKeepsTheScoreAndMenuResetsIt ()
	{
		Start("Play", "wait 1");
		PlayerPrefs.SetInt("RedNum", 2);
		string restart = Type("restart");
		Assert.Equal(1, Count(restart, "load level Game"));
		Assert.Contains("redNum: sprite numbers2", restart);
		Assert.Contains("load level Menu", Type("wait 1", "menu"));
		Assert.Equal(0, PlayerPrefs.GetInt("RedNum"));
	}

	[Fact]
	public void CameraFollowsTheBallThenObjOnceOk ()
	{
		Start("Play", "wait 1", "ball 9 0", "wait 2");
		// The precision argument rounds both values to one decimal place before comparing.
		Assert.Equal(1, GameObject.Find("camera").transform.position.x, 1);
		Find<CameraFollow>("camera").ok = true;
		Type("obj -9 0", "wait 2");
		Assert.Equal(-1, GameObject.Find("camera").transform.position.x, 1);
	}

	[Fact]
	public void PaintGunFiresOnLiftAndWeaponsHideOutsideTheirModes ()
	{
		seed = 22; // default mode with paint
		string run = Start("Play", "red");
		// The newlines pin the order of Cloth.Go: body, leg, arm, then an empty backpack.
		Assert.Contains("player0body: sprite body0\nplayer0leg: sprite leg0\nplayer0arm: sprite arm0\nplayer0backpack: sprite none", run);
		Assert.DoesNotContain("player0paint: hidden", run);
		Assert.Contains("player0crowbar: hidden", run);
		Assert.Contains("player0paintball: shown\nplayer0paintball: force (500, 0, 0)", run);
		seed = 17; // half-life mode
		run = Start("Play");
		Assert.Contains("player0paint: hidden", run);
		Assert.DoesNotContain("player0crowbar: hidden", run);
	}
}
