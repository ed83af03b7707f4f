/*
 * Drives the game scene through the player's text commands and checks the start-up sequence, the
 * pause menu and its ads, restarting and leaving a level, the stage-clear reward, the rewind and
 * the temporary car. Each test reaches the game through Game or Menu, feeds more commands to Run,
 * then reads objects' activity, PlayerPrefs, Time.timeScale and the ad lines. A wait counts frames
 * of 1/60 s, while the game's coroutines resume by the scaled clock, so slowed time stretches
 * them. PlayerPrefs and GameManager's static fields outlast scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
	static Transform Car1
	{
		get { return Object("Car1").transform; }
	}

	static bool Kinematic(string car)
	{
		return Object(car).GetComponent<Rigidbody>().isKinematic;
	}

	[Fact]
	public void LevelStartsWithTheChosenCarAndStageThenRunsTheStartUpSequence()
	{
		// Next2Function picks car 2 before Stage2, and the stage loads 3 s after its tap, so the
		// times below count from the game scene's start.
		Menu("tap PlayButton", "tap Next2Function", "tap StagesPanalShow", "tap Stage2", "wait 3");
		Assert.True(Active("InstructionPanel") && Active("Car2") && Active("Stage2") && Active("NitroButton"));
		Assert.False(Active("Car1") || Active("Car3") || Active("Stage1") || Active("Stage3"));
		Assert.True(Active("StartUpCamera") && Active("StartUpLights"));
		Assert.False(Active("MainCamera") || Active("GamePanal") || Active("PausePanal"));
		Assert.Equal("Banner TOP_LEFT", Banner());
		// A wait of 2.9 s runs 174 frames and 0.1 s runs 6, so MainCamera comes on at 3 s into the
		// game, GamePanal at 6.5 s, and the lights are still on at 32.9 s.
		Run("wait 2.9");
		Assert.False(Active("MainCamera"));
		Run("wait 0.1");
		Assert.True(Active("MainCamera"));
		Assert.False(Active("StartUpCamera") || Active("GamePanal"));
		Run("wait 3.4");
		Assert.False(Active("GamePanal"));
		Run("wait 0.1");
		Assert.True(Active("GamePanal"));
		Run("wait 26.4");
		Assert.True(Active("StartUpLights"));
		Run("wait 0.1", "tap HideInstructionPanel");
		Assert.False(Active("StartUpLights") || Active("InstructionPanel"));
	}

	[Fact]
	public void PauseSlowsTimeASecondLaterAndResumeRestoresIt()
	{
		Game(1, 1);
		Ads();
		Run("tap Pause");
		Assert.Equal(new[] { "Unity Ads video" }, Ads());
		Assert.Equal("SmartBanner BOTTOM_CENTER", Banner());
		Assert.True(Active("PausePanal"));
		Assert.False(Active("GamePanal"));
		Assert.Equal("PuaseAnim", Object("PausePanal").GetComponent<Animator>().played);
		Assert.Equal(0, GameManager.CheckPause);
		Run("wait 0.9");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.1");
		Assert.Equal(0.02f, Time.timeScale);
		Run("tap Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("GamePanal"));
		Assert.False(Active("PausePanal"));
		Assert.Equal("Banner TOP_LEFT", Banner());
		// A pause that is resumed within half a second must not slow time once its delayed second
		// is up.
		Run("tap Pause", "wait 0.5", "tap Resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseShowsOnlyTheFirstReadyFullScreenAd()
	{
		Game(1, 1);
		Ads();
		// Each pause shows one ad, and AdSlot.Show uses it up, so successive pauses step down this
		// order; a fourth pause finds none ready but still opens the panel.
		foreach (string ad in new[] { "Unity Ads video", "Heyzap interstitial", "Heyzap video" })
		{
			Run("tap Pause", "tap Resume");
			Assert.Equal(new[] { ad }, Ads());
		}
		Run("tap Pause");
		Assert.Empty(Ads());
		Assert.True(Active("PausePanal"));
	}

	[Fact]
	public void WaitsStretchWithTheSlowMotion()
	{
		// Time slows to 0.02 about 1 s after the pause, so the next 49 s add about 0.98 s to the
		// scaled clock, leaving it near 2 s and short of MainCamera's 3 s.
		Menu("tap PlayButton", "tap StagesPanalShow", "tap Stage1", "wait 3", "tap Pause", "wait 50");
		Assert.False(Active("MainCamera"));
		Run("tap Resume", "wait 2");
		Assert.True(Active("MainCamera"));
	}

	[Fact]
	public void RestartReloadsTheGameWithTheSameCarAndStage()
	{
		Game(1, 4, "tap Pause", "wait 2", "tap Restart");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.02");
		Assert.Equal(2, SceneManager.buildIndex);
		Assert.True(Active("Car1") && Active("Stage4") && Active("StartUpCamera"));
		Assert.False(Active("PausePanal") || Active("NitroButton") || Active("MainCamera"));
	}

	[Fact]
	public void NextOpensCarSelectionAndMainMenuTheMainPanel()
	{
		Game(2, 1, "tap Pause", "wait 2");
		Ads();
		Run("tap Next");
		Assert.Equal(new[] { "StartApp interstitial" }, Ads());
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.02");
		Assert.Equal(1, SceneManager.buildIndex);
		Assert.True(Active("CarSelectionPanal") && Active("AllCars") && Active("Car2"));
		Assert.False(Active("GamePanal"));
		// CheckNext is static and scene loads keep statics, so it is checked back at 0 before the
		// MainMenu load below, which opens GamePanal.
		Assert.Equal(0, GameManager.CheckNext);
		Run("tap Stage1", "wait 3", "tap Pause", "wait 2", "tap MainMenu", "wait 0.02");
		Assert.Equal(1, SceneManager.buildIndex);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("GamePanal"));
		Assert.False(Active("CarSelectionPanal"));
	}

	[Fact]
	public void StageClearPaysTheRewardAndCelebrates()
	{
		Game(2, 3);
		PlayerPrefs.SetInt("Coins", 40000);
		Ads();
		// Only a Player car counts at the goal: TempCar entering it leaves the coins, the panels
		// and the ads unchanged.
		Run("enter TempCarTrigger", "enter Goal TempCar");
		Assert.Equal(40000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Active("GamePanal") && Active("MainCamera"));
		Assert.Empty(Ads());
		// With no third word, Run sends the first active Player car, which is Car2 here because
		// only the chosen car is active.
		Run("enter Goal");
		Assert.Equal(new[] { "Unity Ads video" }, Ads());
		Assert.False(Object("Car2").GetComponent<AudioSource>().enabled);
		for (int car = 1; car <= 5; car++)
		{
			Assert.False(Object("Car" + car).GetComponent<RCC_CarControllerV3>().enabled);
			Assert.True(Kinematic("Car" + car));
			Assert.True(Active(car == 1 ? "SecondaryCamera" : "SecondaryCamera" + car));
			Assert.True(Active(car == 1 ? "Atishbazi" : "Atishbazi" + car));
		}
		Assert.False(Active("GamePanal") || Active("MainCamera") || Active("CompletePanal"));
		// Stage 3 pays 25000, so 40000 + 25000 = 65000, and L4 set to 1 unlocks the next stage.
		Assert.Equal(65000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("25000", Object("Reward").GetComponent<Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("L4"));
		Assert.True(Active("RateUsPanel"));
		Assert.Equal(new Vector3(200, 200, 200), Object("EndLight").transform.position);
		Run("wait 2.9");
		Assert.False(Active("CompletePanal"));
		Run("wait 0.1");
		Assert.True(Active("CompletePanal"));
		Run("enter Goal");
		Assert.Equal(65000, PlayerPrefs.GetInt("Coins"));
		Assert.Empty(Ads());
	}

	[Fact]
	public void EachStagePaysItsRewardUnlocksTheNextAndAsksForARating()
	{
		int[] rewards = { 12000, 18000, 25000, 26000, 27000, 28000, 29000, 30000, 30000, 35000, 40000, 45000, 50000, 55000, 60000 };
		int[] asking = { 3, 5, 7, 9, 11, 13, 14, 15 };
		for (int stage = 1; stage <= 15; stage++)
		{
			Game(1, stage, "enter Goal");
			string coins = "Coins=" + rewards[stage - 1];
			// Entries are sorted ordinally, so Coins comes before the L key. A Coins value equal
			// to the reward alone means each run starts with no saved coins, and stage 15 unlocks
			// nothing.
			Assert.Equal(stage < 15 ? new[] { coins, "L" + (stage + 1) + "=1" } : new[] { coins }, PlayerPrefs.Entries);
			Assert.Equal("" + rewards[stage - 1], Object("Reward").GetComponent<Text>().text);
			Assert.Equal(Array.IndexOf(asking, stage) >= 0, Active("RateUsPanel"));
		}
		Game(1, 3);
		// With Rated at 1, the panel stays shut even on stage 3, which is one of the asking
		// stages.
		PlayerPrefs.SetInt("Rated", 1);
		Run("enter Goal");
		Assert.False(Active("RateUsPanel"));
	}

	[Fact]
	public void RateUsOpensTheStorePageAndRemembersIt()
	{
		Menu("tap RateUs");
		Assert.True(Printed("Open URL: https://play.google.com/store/apps/details?id=com.example.stuntgame"));
		Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
		Game(1, 3, "enter Goal", "tap RateUs");
		Assert.True(Printed("Open URL: https://play.google.com/store/apps/details?id=com.example.f1.stunt.car"));
		Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
		Assert.True(Active("RateUsPanel"));
		Run("tap RateUsOff");
		Assert.False(Active("RateUsPanel"));
	}

	[Fact]
	public void RewindPlaysTheCarBackWhileHeld()
	{
		// Car1 spends 2 s at z 10, then 2 s at z 20. Rewinding replays the points at the rate they
		// were recorded, so one second back still lands at z 20 and three seconds back at z 10.
		Game(1, 1, "move Car1 0 0 10", "wait 2", "move Car1 0 0 20", "wait 2", "down Return", "wait 1");
		Assert.True(Kinematic("Car1") && Active("RewindEffectVisual"));
		Assert.Equal(20, Car1.position.z);
		Run("wait 2");
		Assert.Equal(10, Car1.position.z);
		Run("up Return");
		Assert.False(Kinematic("Car1") || Active("RewindEffectVisual"));
		Run("tap PressRewind", "wait 0.1");
		Assert.True(Kinematic("Car1"));
		Run("tap ReleaseRewind");
		Assert.False(Kinematic("Car1") || Active("RewindEffectVisual"));
	}

	[Fact]
	public void RewindKeepsTheLastFiveSecondsNewestFirst()
	{
		// 251 points, one a 0.02 s step: the 252nd step after the key, in the 304th frame, finds none.
		Game(1, 1, "move Car1 0 0 1", "wait 3", "move Car1 0 0 2", "wait 3", "down Return", "wait 2.5");
		Assert.Equal(2, Car1.position.z);
		// Of the six recorded seconds only the last five are kept, three at z 2 and two at z 1, so
		// the rewind ends on z 1.
		Run("wait 2.53");
		Assert.Equal(1, Car1.position.z);
		Assert.True(Kinematic("Car1"));
		Run("wait 0.02");
		Assert.False(Kinematic("Car1") || Active("RewindEffectVisual"));
		Assert.Equal(1, Car1.position.z);
		Run("up Return");
	}

	[Fact]
	public void TempCarShowsOnceThePlayerEntersItsTrigger()
	{
		Game(1, 1);
		Assert.False(Active("TempCar"));
		Run("enter TempCarTrigger");
		Assert.True(Active("TempCar"));
	}
}
