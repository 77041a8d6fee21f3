/*
 * Drives the race level through the engine stub under xUnit: each test's constructor empties the
 * scene, deletes the prefs file, resets timeScale and captures console output, then the test
 * builds the level, runs frames and checks screens, muting, statics and logged lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.MonoBehaviour;

public class JobTests
{
	readonly StringWriter log = new();
	string Log => log.ToString();
	UIManager ui => UIManager.UM;
	SoundManager sound => SoundManager.SM;

	public JobTests()
	{
		// Runs before output is captured, so its LoadLevel line stays out of this test's Log.
		Application.LoadLevel(1);
		File.Delete("PlayerPrefs.txt");
		Time.timeScale = 1;
		Console.SetOut(log);
	}

	/// <summary>
	/// Thirty frames of 0.1 game seconds call every script's Start and advance game time by about 3
	/// seconds.
	/// </summary>
	void Start()
	{
		Program.Build();
		RunFrames(30);
	}

	static bool Shown(string name) => GameObject.Find(name);

	/// <summary>
	/// RunFrames clears the key after each frame, so it is held for exactly one.
	/// </summary>
	void Escape()
	{
		Input.key = KeyCode.Escape;
		RunFrames(1);
	}

	[Fact]
	public void LevelStart()
	{
		Screen.sleepTimeout = 0;
		GamePlayController.isGameEnded = true;
		Start();
		Assert.False(Screen.sleepTimeout != -1 || sound.BGM.mute || GamePlayController.isGameEnded);
		Assert.True(Shown("firstStop"));
	}

	[Fact]
	public void SoundEffects()
	{
		Start();
		sound.CoinPick();
		sound.pickUpSound();
		sound.BikeCrash();
		sound.buttonClick();
		sound.ApplyBreak();
		Assert.Equal("Coins at 0.7\npickup at 0.7\ncrash at 0.7\nbutton at 0.7\nbreaks at 0.7\n", Log);
	}

	[Fact]
	public void MusicAndSoundsOffBeforeTheLevelStayOff()
	{
		PlayerPrefs.SetInt("BG", 0);
		PlayerPrefs.SetInt("Sounds", 0);
		Start();
		ui.gamePause();
		ui.Resume();
		sound.CoinPick();
		Assert.True(sound.BGM.mute && sound.traffic.mute && sound.AS.mute);
		Assert.DoesNotContain("0.7", Log);
	}

	[Fact]
	public void LevelOffTheHighwayWithoutTrafficSource()
	{
		// Build alone runs no frame, so the level name can change before any Start reads it.
		Program.Build();
		Application.loadedLevelName = "other";
		RunFrames(30);
		sound.traffic = null;
		ui.NosOn();
		ui.gamePause();
		ui.Resume();
		Assert.False(Shown("firstStop"));
	}

	[Fact]
	public void BoostSoundOnlyWithNitrousAndSounds()
	{
		Start();
		Assert.True(sound.boost.mute);
		sound.booston = true;
		// A frame must run before boost muting reflects booston or the Sounds pref.
		RunFrames(1);
		Assert.False(sound.boost.mute);
		PlayerPrefs.SetInt("Sounds", 0);
		RunFrames(1);
		Assert.True(sound.boost.mute);
	}

	[Fact]
	public void EscapePausesAndResumesButNotOnTheEndScreens()
	{
		Start();
		Escape();
		Assert.True(Shown("pausemenu") && !Shown("mainscr") && sound.traffic.mute && Time.timeScale == 0);
		Escape();
		Assert.True(Shown("mainscr") && !Shown("pausemenu") && !sound.BGM.mute && Time.timeScale == 1);
		ui.levelFail();
		Escape();
		ui.levelCompleted();
		Escape();
		// Per LevelFail, the last three lines are levelFail's banner and levelCompleted's ad and
		// banner, so neither end-screen Escape adds a line.
		Assert.Equal("interstitial ad\ntop banner\nbutton at 0.7\nbanner hidden\nbutton at 0.7\ntop banner\ninterstitial ad\ntop banner\n", Log);
	}

	[Fact]
	public void CameraChange()
	{
		Start();
		ui.cameraChange();
		Assert.True(ui.camIndex == 1 && ui.allCam[1].enabled && !ui.allCam[0].enabled);
		ui.cameraChange();
		Assert.True(ui.camIndex == 0 && ui.allCam[0].enabled);
	}

	[Fact]
	public void NitrousOnAndOff()
	{
		Start();
		var blur = Camera.main.GetComponent<MotionBlur>();
		ui.NosOn();
		Assert.True(NitrousIndicator.Static.isNitrousOn && blur.enabled && sound.booston);
		playerBIKEControl.isDoubleSpeed = 2;
		ui.NosOFF();
		Assert.False(NitrousIndicator.Static.isNitrousOn || blur.enabled || sound.booston);
		Assert.Equal(1, playerBIKEControl.isDoubleSpeed);
	}

	[Fact]
	public void Brakes()
	{
		Start();
		ui.BreakON();
		Assert.True(UIControl.isBrakesOn);
		ui.breakOFF();
		Assert.False(UIControl.isBrakesOn);
	}

	[Fact]
	public void BackToTheMenu()
	{
		Start();
		bikeSelect.FromLVL = false;
		ui.gamePause();
		ui.GOLVL();
		Assert.True(bikeSelect.FromLVL && Time.timeScale == 1);
		Assert.EndsWith("button at 0.7\nLoadLevel 1\n", Log);
	}

	[Fact]
	public void RestartBuildsTheLevelAnew()
	{
		Console.SetIn(new StringReader("gamePause\nRestart\ncameraChange\nGOLVL\n"));
		Program.Main();
		// The line after LoadLevel 2 is Main's report for Restart, made after it rebuilt the
		// emptied scene.
		Assert.Contains("LoadLevel 2\nshown mainscr; timeScale 1; music muted False", Log);
	}

	[Fact]
	public void LevelComplete()
	{
		// LevelFail shows levelFail adds the 5 coins to TotalCoins, so completing adds 5 more for
		// 10.
		GamePlayController.collectedCoinsCounts = 5;
		Start();
		ui.levelFail();
		ui.levelCompleted();
		Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(Shown("lvlcomplete") && !Shown("lvlfail") && sound.BGM.mute);
		Assert.EndsWith("interstitial ad\ntop banner\n", Log);
	}

	[Fact]
	public void LevelFailShowsTheInterstitialAfterEightTenthsOfGameTime()
	{
		bikeSelect.counter = 3;
		GamePlayController.collectedCoinsCounts = 5;
		Start();
		ui.levelFail();
		Assert.True(bikeSelect.counter == 4 && PlayerPrefs.GetInt("TotalCoins") == 5 && Shown("lvlfail") && sound.BGM.mute);
		// From levelFail, seven frames add 0.7 game seconds, ten at timeScale 0 add none, and two
		// more reach 0.9, so the interstitial's delay falls between 0.7 and 0.9.
		RunFrames(7);
		Time.timeScale = 0;
		RunFrames(10);
		Assert.Equal("top banner\n", Log);
		Time.timeScale = 1;
		RunFrames(2);
		Assert.EndsWith("interstitial ad\n", Log);
	}
}
