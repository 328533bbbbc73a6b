/*
 * Checks the Menu scene: stored PlayerPrefs choices shown at opening, button touches and keys
 * typed by name, the move to Game, the system language, and which sounds the sfxOff setting
 * silences. Values are set before Start so the menu reads them when it is built.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void MenuOpensWithTheStoredChoicesSlowedAndOneAd ()
	{
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("redorblu", 1);
		string run = Start("wait 1");
		Assert.Contains("Music: sprite sprites1", run);
		Assert.Contains("RedOrBlu: sprite RedOrBluSprites1\nbolbr: sprite RedOrBluBall0\nplayre: sprite RedOrBlupla1", run);
		Assert.Contains("GameTitle: animation Game", run);
		Assert.Equal(0.1f, Time.timeScale);
		// The ads stub clears its loaded flag on Show, so a second show would need a fresh load.
		Assert.Equal(1, Count(run, "ad shown"));
	}

	[Fact]
	public void PlayStartsOnePlayerAgainstTheComputer ()
	{
		PlayerPrefs.SetInt("RedNum", 3);
		string run = Start("Play");
		Assert.Contains("GameTitle: animation GameTo", run);
		Assert.Contains("load level Game", run);
		Assert.Equal(0, PlayerPrefs.GetInt("RedNum"));
		RGame game = Find<RGame>("RGame");
		Assert.True(game.AIBlu && game.player2.isAI && game.player3.isAI);
		Assert.False(game.AIRed || game.player.isAI || game.player1.isAI);
	}

	[Fact]
	public void PlayForTwoLeavesBothTeamsToTouch ()
	{
		Start("PlayForTwo");
		RGame game = Find<RGame>("RGame");
		Assert.False(game.AIRed || game.AIBlu || game.player.isAI || game.player2.isAI);
	}

	[Fact]
	public void TeamChoiceIsStoredAndShown ()
	{
		Assert.Contains("RedOrBlu: sprite RedOrBluSprites1\nbolbr: sprite RedOrBluBall0\nplayre: sprite RedOrBlupla1", Start("Blu"));
		Assert.Equal(1, PlayerPrefs.GetInt("redorblu"));
		Assert.Contains("RedOrBlu: sprite RedOrBluSprites0\nbolbr: sprite RedOrBluBall1\nplayre: sprite RedOrBlupla0", Type("Red"));
		Assert.Equal(0, PlayerPrefs.GetInt("redorblu"));
	}

	[Fact]
	public void InfoTogglesThePanelAndThePlayButtons ()
	{
		string run = Start("Info", "Play");
		// The newlines pin the order: both play buttons hide before the panel shows and the Info
		// sprite changes.
		Assert.Contains("Play: hidden\nPlayForTwo: hidden\npanelInfo: shown\nInfo: sprite backBut", run);
		Assert.DoesNotContain("load level Game", run);
		Assert.Contains("Play: shown\nPlayForTwo: shown\npanelInfo: hidden\nInfo: sprite infoBut", Type("Info"));
	}

	[Fact]
	public void MusicChoiceIsStoredAndHonouredByALaterStart ()
	{
		Assert.Contains("Music: sprite sprites1", Start("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, AudioManager.audioSources[3].volume);
		Assert.Contains("Music: sprite sprites1", Start());
		Assert.Equal(0, AudioManager.audioSources[3].volume);
		Assert.Contains("Music: sprite sprites0", Type("Music"));
		Assert.Equal(0.5f, AudioManager.audioSources[3].volume);
		AudioSource[] sources = AudioManager.audioSources;
		Assert.DoesNotContain("plays Loop", Type("Play", "menu"));
		// Going to Game and back leaves the same sources array, so the sources are not rebuilt and
		// the loop does not play again.
		Assert.Same(sources, AudioManager.audioSources);
	}

	[Fact]
	public void SettingsExitEscapeAndTheAddress ()
	{
		string run = Start("Settings", "dntSettings", "Exit", "Escape", "bla");
		Assert.Contains("RPlay: animation settingss", run);
		Assert.Contains("RPlay: animation dntsettingss", run);
		// Two quits: one from the Exit button and one from the Escape key.
		Assert.Equal(2, Count(run, "quit"));
		Assert.Contains("open www.vk.com", run);
	}

	[Theory]
	[InlineData("ru-RU", "russianLanguage")]
	[InlineData("de-DE", "englishLanguage")]
	public void LanguageSpriteFollowsTheSystemLanguage (string culture, string sprite)
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		// The stub derives systemLanguage from CurrentCulture. "de" gives Unknown, which is
		// expected to show the English sprite; the finally block restores the culture for other
		// tests.
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		try{
			Assert.Contains("RLocalization: sprite " + sprite, Start());
		}
		finally{
			CultureInfo.CurrentCulture = before;
		}
	}

	[Fact]
	public void SoundEffectsAreSilencedBySfxOffButBallWhistleAndStop ()
	{
		Start();
		System.Action effects = () => {
			AudioManager.PlaySound(0);
			AudioManager.PlaySoundDelayed(4, 1);
			AudioManager.PlayJumpSound();
			AudioManager.PlayWooshSound();
		};
		string on = Printed(effects);
		Assert.Contains("AudioManager: plays Jump (volume 1, pitch 1)", on);
		Assert.Contains("AudioManager: plays Whistle in 1 s", on);
		Assert.Contains("AudioManager: plays Whoosh", on);
		PlayerPrefs.SetInt("sfxOff", 1);
		// With sfxOff set to 1, none of these four calls prints anything.
		Assert.Equal("", Printed(effects));
		// These three still print with sfxOff set.
		string always = Printed(() => {
			AudioManager.PlayBallSound(0.5f);
			AudioManager.PlayWhistleSound();
			AudioManager.StopSound(3);
		});
		Assert.Contains("AudioManager: plays Ball (volume 0.5", always);
		Assert.Contains("AudioManager: plays Whistle (volume 1, pitch 1)", always);
		Assert.Contains("AudioManager: stops Loop", always);
	}
}
