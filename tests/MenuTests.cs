/*
 * Drives the menu scene through the player's commands and checks the panels, car browsing and
 * unlocking, the free-coin videos, the stage locks, and the timing of the turntable, the stat bars
 * and the stage loading. Each test opens the menu through Start or Menu and sets PlayerPrefs where
 * the case needs saved coins or keys. It then runs commands and reads objects' activity, text,
 * fill, position and rotation, and reads MenuManager's static fields directly.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	static string Text(string name)
	{
		return Object(name).GetComponent<Text>().text;
	}

	static float Fill(string name)
	{
		return Object(name).GetComponent<Image>().fillAmount;
	}

	[Fact]
	public void LoadingOpensTheMenuOnItsFirstFrame()
	{
		Start();
		Assert.Equal(0, SceneManager.buildIndex);
		// 0.02 s rounds to one frame of 1/60 s, and that single frame already brings in the menu
		// scene.
		Run("wait 0.02");
		Assert.Equal(1, SceneManager.buildIndex);
		Assert.NotNull(Object("MenuManager").GetComponent<MenuManager>());
	}

	[Fact]
	public void MenuOpensOnTheMainPanelWithTheChosenCar()
	{
		Start();
		PlayerPrefs.SetInt("Coins", 1234);
		Run("wait 1");
		Assert.True(Active("GamePanal"));
		Assert.False(Active("StagesPanal") || Active("CarSelectionPanal") || Active("LoadingPanal"));
		Assert.Equal("1234", Text("TotalCoins"));
		Assert.True(Active("Car1") && Active("Next2") && Active("NitroNot"));
		Assert.False(Active("Car2") || Active("Back1") || Active("NitroYes") || Active("LockButton"));
		Assert.Equal("1800", Text("UnlockCoins"));
		// After 1 s the speed bar is within 0.05 of car 1's target of 0.34.
		Assert.True(Fill("SpeedLimit") > 0.29f);
		Assert.True(Object("TwitterButton").transform.position.x > 0 && Object("RateUsButton").transform.position.x < 0);
		Assert.True(Object("PlayBtn").transform.position.y > 0);
		Assert.Equal("SmartBanner TOP_CENTER", Banner());
	}

	[Fact]
	public void CoinLabelFollowsTheSavedCoinsAndEscapeQuits()
	{
		Menu();
		PlayerPrefs.SetInt("Coins", 500);
		Run("wait 0.02");
		Assert.Equal("500", Text("TotalCoins"));
		Assert.False(PlayerLoop.quit);
		// Pressing and releasing Escape sets PlayerLoop.quit, which also ends the input loop in
		// Player.Main.
		Run("down Escape", "up Escape");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void PanelsSwitchAndEachShowsTheTopBanner()
	{
		Menu("tap PlayButton");
		Assert.True(Active("CarSelectionPanal") && Active("AllCars"));
		Assert.False(Active("GamePanal"));
		Run("tap StagesPanalShow");
		Assert.True(Active("StagesPanal"));
		Assert.False(Active("CarSelectionPanal") || Active("AllCars"));
		Run("tap BackToCarSelection");
		Assert.True(Active("CarSelectionPanal") && Active("AllCars"));
		Assert.False(Active("StagesPanal"));
		Run("tap Back");
		Assert.True(Active("GamePanal"));
		Assert.False(Active("CarSelectionPanal") || Active("StagesPanal") || Active("AllCars"));
		// Going back from car selection to the main panel shows a StartApp interstitial.
		Assert.Equal(new[] { "StartApp interstitial" }, Ads());
		Assert.Equal("SmartBanner TOP_CENTER", Banner());
	}

	[Fact]
	public void ArrowsBrowseTheCars()
	{
		Menu("tap PlayButton", "tap Next2Function", "tap Next3Function");
		Assert.Equal(3, MenuManager.CheckCarSelection);
		Assert.True(Active("Car3") && Active("Next4") && Active("Back2") && Active("NitroYes") && Active("LockButton"));
		Assert.False(Active("Car2") || Active("Next3") || Active("NitroNot"));
		Assert.Equal("60000", Text("UnlockCoins"));
		Assert.Equal(0.4f, Object("Car2").transform.position.y, 4);
		Run("tap Next4Function", "tap Next5Function");
		Assert.True(Active("Car5") && Active("Back4"));
		Assert.False(Active("Car4") || Active("Next5"));
		Assert.Equal("120000", Text("UnlockCoins"));
		Assert.Equal(0.4f, Object("Car1").transform.position.y, 4);
		Run("tap Next4Function", "tap Next3Function", "tap Next2Function");
		Assert.Equal(2, MenuManager.CheckCarSelection);
		Assert.True(Active("Car2") && Active("Back1"));
		Assert.False(Active("Car3") || Active("LockButton") || Active("Back2"));
		Run("wait 1", "tap Back1Function", "wait 1");
		Assert.Equal(1, MenuManager.CheckCarSelection);
		Assert.True(Active("Car1") && Active("NitroNot"));
		Assert.False(Active("Car2") || Active("NitroYes"));
		Assert.Equal(0, Fill("NitroLimit"));
	}

	[Fact]
	public void UnlockTakesThePriceOnlyWhenTheCoinsCoverIt()
	{
		Menu("tap PlayButton", "tap Next2Function", "tap Next3Function");
		PlayerPrefs.SetInt("Coins", 70000);
		Run("tap UnloackCar");
		// Car 3 costs 60000, so 70000 leaves 10000. That cannot cover car 4's 75000, so the second
		// tap takes nothing and the lock stays.
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car3"));
		Assert.False(Active("LockButton"));
		Run("tap Next4Function", "tap UnloackCar");
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car4"));
		Assert.True(Active("LockButton"));
	}

	[Theory]
	[InlineData(3, 60000)]
	[InlineData(4, 75000)]
	[InlineData(5, 120000)]
	public void EachCarCostsItsPriceToTheCoin(int car, int price)
	{
		Menu("tap PlayButton");
		for (int i = 2; i <= car; i++)
		{
			Run("tap Next" + i + "Function");
		}
		PlayerPrefs.SetInt("Coins", price - 1);
		Run("tap UnloackCar");
		// One coin short is refused, while the exact price is taken in full and leaves 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Car" + car));
		PlayerPrefs.SetInt("Coins", price);
		Run("tap UnloackCar");
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car" + car));
	}

	[Fact]
	public void FreeCoinsNeedAReadyVideo()
	{
		Menu("tap FreeCoins");
		// Here the Heyzap video is tried before Unity Ads, the reverse of the pause order. Each
		// shown video pays 5000, and once both are used up a tap pays nothing and opens VideoNot.
		Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(new[] { "Heyzap video" }, Ads());
		Run("tap FreeCoins");
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(new[] { "Unity Ads video" }, Ads());
		Assert.False(Active("VideoNot"));
		Run("tap FreeCoins");
		Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
		Assert.True(Active("VideoNot"));
		Run("tap videoNotFunction");
		Assert.False(Active("VideoNot"));
	}

	[Fact]
	public void StageChoiceLoadsTheGameThreeSecondsLater()
	{
		Menu("tap PlayButton", "tap StagesPanalShow", "tap Stage7");
		Assert.Equal(7, MenuManager.CheckStage);
		Assert.True(Active("LoadingPanal"));
		// 300x250 is the name that AdSize gives a banner made from a width and a height.
		Assert.Equal("300x250 TOP_LEFT", Banner());
		Assert.Equal(new[] { "AdMob interstitial" }, Ads());
		// Three seconds is 180 frames: after 174 of them the menu is still loaded, and the rest
		// bring in the game scene.
		Run("wait 2.9");
		Assert.Equal(1, SceneManager.buildIndex);
		Run("wait 0.1");
		Assert.Equal(2, SceneManager.buildIndex);
		Assert.True(Active("Stage7"));
	}

	[Fact]
	public void TurntableTurnsThirtyDegreesASecondAfterHalfASecond()
	{
		Menu("tap PlayButton", "wait 0.45");
		Assert.Equal(Quaternion.identity, Object("AllCars").transform.rotation);
		Run("wait 1.05");
		Quaternion turn = Object("AllCars").transform.rotation;
		// Turning 30° about y gives w = cos 15° ≈ 0.966, and 2·acos(w) in degrees gives back 30.
		// The range allows for frame rounding, and x + z is 0 for a turn about y alone.
		Assert.InRange(2 * Math.Acos(turn.w) * 180 / Math.PI, 29, 31);
		Assert.Equal(0, turn.x + turn.z);
	}

	[Fact]
	public void StatBarsFillInStepsToEachCarsValues()
	{
		// Rows are cars 1 to 5, and columns follow the bars below. A bar may stop up to 0.0501
		// under its target but not above it.
		float[][] targets =
		{
			new[] { 0.34f, 0.24f, 0.40f, 0f },
			new[] { 0.44f, 0.54f, 0.35f, 0.35f },
			new[] { 0.58f, 0.44f, 0.50f, 0.50f },
			new[] { 0.70f, 0.64f, 0.60f, 0.6f },
			new[] { 0.84f, 0.60f, 0.50f, 0.90f }
		};
		string[] bars = { "SpeedLimit", "HandlingLimit", "BrakeLimit", "NitroLimit" };
		Menu("tap PlayButton");
		for (int car = 1; car <= 5; car++)
		{
			if (car > 1)
			{
				Run("tap Next" + car + "Function", "wait 0.5");
			}
			for (int bar = 0; bar < 4; bar++)
			{
				Assert.InRange(Fill(bars[bar]), targets[car - 1][bar] - 0.0501f, targets[car - 1][bar]);
			}
		}
	}

	[Fact]
	public void StageLocksOpenWhereTheirKeyIsOne()
	{
		Start();
		for (int stage = 2; stage <= 15; stage++)
		{
			// Stages 4, 7, 10 and 13 get 1, stages 2, 5, 8, 11 and 14 get 2, and stages 3, 6, 9,
			// 12 and 15 stay unset, so only keys that are exactly 1 open their lock.
			if (stage % 3 != 0)
			{
				PlayerPrefs.SetInt("L" + stage, stage % 3);
			}
		}
		Run("wait 1");
		for (int stage = 2; stage <= 15; stage++)
		{
			Assert.Equal(stage % 3 != 1, Active("Lock" + stage));
		}
	}
}
