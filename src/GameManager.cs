/*
 * Sets up a race scene from the car and stage numbers held in MenuManager's static fields, then
 * handles the in-race UI buttons. Start hides every car and stage and re-enables only the one
 * whose number matches, so a number outside 1–5 or 1–15 leaves none active. Start then runs a
 * timed intro coroutine that swaps cameras and reveals the game panel. Pause stores its slowdown
 * coroutine in SlowMotion, and Resume stops it, so Pause must run before Resume. Restart, Next and
 * MainMenu set Time.timeScale back to 1, because the global slowdown would otherwise carry into
 * the loaded scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
using admob;

public class GameManager : MonoBehaviour
{
	public GameObject StartUpLights;
	public GameObject NitroButton;
	public GameObject GamePanal;
	public GameObject PausePanal;
	public GameObject CompletePanal;
	public GameObject FailPanal;
	public GameObject MainCamera;
	public GameObject StartUpCamera;
	public GameObject RateUsPanel;

	public GameObject Stage1;
	public GameObject Stage2;
	public GameObject Stage3;
	public GameObject Stage4;
	public GameObject Stage5;
	public GameObject Stage6;
	public GameObject Stage7;
	public GameObject Stage8;
	public GameObject Stage9;
	public GameObject Stage10;
	public GameObject Stage11;
	public GameObject Stage12;
	public GameObject Stage13;
	public GameObject Stage14;
	public GameObject Stage15;

	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;

	public GameObject InstructionPanel;

	/// <summary>
	/// Static, so its value survives the scene loads done by Restart, Next and MainMenu; Pause sets
	/// it to 1 and no code here clears it.
	/// </summary>
	public static int CheckPause = 0;
	/// <summary>
	/// Set to 1 by Next just before returning to scene 1; nothing here resets it.
	/// </summary>
	public static int CheckNext;

	/// <summary>
	/// Handle to the DoSlow run started by Pause, kept so Resume can cancel it before its
	/// one-second wait ends.
	/// </summary>
	Coroutine SlowMotion;

	void Start () 
	{

		// Stays visible over the intro until HideInstructionPanel is called.
		InstructionPanel.SetActive (true);

		Admob.Instance ().removeNativeBanner ("Native2");
		Admob.Instance ().removeNativeBanner ("Native3");
		Admob.Instance ().removeNativeBanner ("Native4");



		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();

		// The old banner is removed before one is shown under the same name, so only one
		// "defaultBanner" exists; Pause and Resume repeat this swap to move it.
		Admob.Instance ().removeBanner ("defaultBanner"); 
		Admob.Instance ().initAdmob ("YOUR_ADMOB_BANNER_UNIT_ID", "YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_LEFT , 0, "defaultBanner"); 
		Admob.Instance ().loadInterstitial ();  

		Car1.SetActive (false);
		Car2.SetActive (false);
		Car3.SetActive (false);
		Car4.SetActive (false);
		Car5.SetActive (false);

		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		CompletePanal.SetActive (false);
		FailPanal.SetActive (false);

		// Car 1 is the only choice that hides the nitro button; cars 2 to 5 show it.
		if (MenuManager.CheckCarSelection == 1) 
		{
			Car1.SetActive (true);
			NitroButton.SetActive (false);
		}

		if (MenuManager.CheckCarSelection == 2)
		{
			Car2.SetActive (true);
			NitroButton.SetActive (true);
		}

		if (MenuManager.CheckCarSelection == 3)
		{
			Car3.SetActive (true);
			NitroButton.SetActive (true);
		}

		if (MenuManager.CheckCarSelection == 4)
		{
			Car4.SetActive (true);
			NitroButton.SetActive (true);
		}

		if (MenuManager.CheckCarSelection == 5)
		{
			Car5.SetActive (true);
			NitroButton.SetActive (true);
		}

		// Every stage is disabled first, so at most one is on afterwards: for example, CheckStage
		// 7 leaves only Stage7 active.
		Stage1.SetActive (false);
		Stage2.SetActive (false);
		Stage3.SetActive (false);
		Stage4.SetActive (false);
		Stage5.SetActive (false);
		Stage6.SetActive (false);
		Stage7.SetActive (false);
		Stage8.SetActive (false);
		Stage9.SetActive (false);
		Stage10.SetActive (false);
		Stage11.SetActive (false);
		Stage12.SetActive (false);
		Stage13.SetActive (false);
		Stage14.SetActive (false);
		Stage15.SetActive (false);
			
		if (MenuManager.CheckStage == 1)
			Stage1.SetActive (true);
		
		if (MenuManager.CheckStage == 2)
			Stage2.SetActive (true);
		
		if (MenuManager.CheckStage == 3)
			Stage3.SetActive (true);
		
		if (MenuManager.CheckStage == 4)
			Stage4.SetActive (true);
		
		if (MenuManager.CheckStage == 5)
			Stage5.SetActive (true);
		
		if (MenuManager.CheckStage == 6)
			Stage6.SetActive (true);
		
		if (MenuManager.CheckStage == 7)
			Stage7.SetActive (true);
		
		if (MenuManager.CheckStage == 8)
			Stage8.SetActive (true);
		
		if (MenuManager.CheckStage == 9)
			Stage9.SetActive (true);
		
		if (MenuManager.CheckStage == 10)
			Stage10.SetActive (true);
		
		if (MenuManager.CheckStage == 11)
			Stage11.SetActive (true);
		
		if (MenuManager.CheckStage == 12)
			Stage12.SetActive (true);
		
		if (MenuManager.CheckStage == 13)
			Stage13.SetActive (true);
		
		if (MenuManager.CheckStage == 14)
			Stage14.SetActive (true);
		
		if (MenuManager.CheckStage == 15)
			Stage15.SetActive (true);

		// Hidden during the intro; SwitchOffStartUpLights turns it back on.
		GamePanal.SetActive (false);
		StartUpLights.SetActive (true);
		MainCamera.SetActive (false);
		StartUpCamera.SetActive (true);
		StartCoroutine (SwitchOffStartUpLights ());
	}

	/// <summary>
	/// WaitForSeconds uses scaled time: the main camera takes over at 3 s, the game panel appears
	/// at 6.5 s and the start lights go off at 33 s, all later if a pause slows time.
	/// </summary>
	IEnumerator SwitchOffStartUpLights()
	{
		yield return new WaitForSeconds (3);
		MainCamera.SetActive (true);
		StartUpCamera.SetActive (false);
		yield return new WaitForSeconds (3.5f);
		GamePanal.SetActive (true);
		yield return new WaitForSeconds (26.5f);
		StartUpLights.SetActive (false);
	}

	public void Pause()
	{
		// Only the first ready source in this order is shown; if none is ready, the pause goes
		// ahead without an ad.
		if (Advertisement.IsReady ()) 
		{
			Advertisement.Show ();
		}

		else if (AppLovin.IsPreloadedInterstitialVideo()) 
		{
			AppLovin.ShowInterstitial();
			AppLovin.PreloadInterstitial();
		}

		else if (HZInterstitialAd.isAvailable ()) 
		{
			HZInterstitialAd.show();
		} 

		else if (HZVideoAd.isAvailable ()) 
		{
			HZVideoAd.show ();
		}

		Admob.Instance ().removeBanner ("defaultBanner");
		Admob.Instance ().showBannerRelative (AdSize.SmartBanner , AdPosition.BOTTOM_CENTER , 0, "defaultBanner");

		GamePanal.SetActive (false);
		PausePanal.SetActive (true);
		CheckPause = 1;
		SlowMotion = StartCoroutine(DoSlow());
	}

	/// <summary>
	/// The slowdown starts one second after pausing, unless Resume comes first, and the game still
	/// moves at 2% speed.
	/// </summary>
	IEnumerator DoSlow()
	{
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0.02f;
	}

	public void Resume()
	{
		// Setting timeScale to 1 below undoes the slowdown whether DoSlow had already fired or was
		// still waiting.
		StopCoroutine (SlowMotion);
		Admob.Instance ().removeBanner ("defaultBanner");
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_LEFT , 0, "defaultBanner");

		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		Time.timeScale = 1;
	}

	public void Restart()
	{
		// Reset before loading, since timeScale is global and a paused slowdown would otherwise
		// persist.
		Time.timeScale = 1;
		Application.LoadLevel (2);
		GamePanal.SetActive (true);
		PausePanal.SetActive (false);
		CompletePanal.SetActive (false);
		FailPanal.SetActive (false);
	}

	public void Next()
	{
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		StartAppWrapper.showAd();

		// Next and MainMenu load the same build index and differ only in setting CheckNext.
		Application.LoadLevel (1);
		CheckNext = 1;
		Time.timeScale = 1;
	}

	public void MainMenu()
	{
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		StartAppWrapper.showAd();

		Application.LoadLevel (1);
		Time.timeScale = 1;
	}

	public void RateUsOff()
	{
		RateUsPanel.SetActive (false);
	}

	public void HideInstructionPanel()
	{
		InstructionPanel.SetActive (false);
	}

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.f1.stunt.car");
		// Records in PlayerPrefs that the listing was opened.
		PlayerPrefs.SetInt ("Rated", 1);
	}
}
