/*
 * Runs the main menu scene. On start it sets up the ad libraries, shows the car whose number is in
 * the static CheckCarSelection, and hides every stage lock that PlayerPrefs marks as open. Button
 * handlers then move between the main, car selection and stage panels, step through five cars, buy
 * cars with the coins stored under "Coins", and grant coins for watching a video. Choosing a stage
 * stores its number in CheckStage and loads scene 2 after a three second loading panel. Each car
 * change restarts four coroutines that fill the stat bars to targets picked by CheckCarSelection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
	
	/// <summary>
	/// Stage number, 1 to 15, set by the StageN handlers just before the scene load; being static,
	/// it keeps its value in the next scene.
	/// </summary>
	public static int CheckStage;
	/// <summary>
	/// Current car, 1 to 5. It is static, so when the menu scene loads again Start shows the car
	/// last chosen instead of car 1.
	/// </summary>
	public static int CheckCarSelection = 1;
	public GameObject GamePanal;
	public GameObject StagesPanal;
	public GameObject LoadingPanal;
	public GameObject CarSelectionPanal;
	public GameObject VideoNot;

	//Locks
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;
	public GameObject Lock14;
	public GameObject Lock15;

	/// <summary>
	/// NextN and BackN both lead to car N: Next2 and Back1 call the handlers that show cars 2 and
	/// 1.
	/// </summary>
	public GameObject Next2;
	public GameObject Next3;
	public GameObject Next4;
	public GameObject Next5;
	/// <summary>
	/// Covers the shown car while it has not been bought; UnloackCar hides it after a purchase.
	/// </summary>
	public GameObject LockButton;

	public GameObject Back1;
	public GameObject Back2;
	public GameObject Back3;
	public GameObject Back4;


	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	/// <summary>
	/// Holds the car models; shown together with the car selection panel and hidden when that panel
	/// is left.
	/// </summary>
	public GameObject AllCars;
	/// <summary>
	/// NitroNot is shown for car 1 and NitroYes for cars 2 to 5.
	/// </summary>
	public GameObject NitroYes;
	public GameObject NitroNot;
	
	public Text UnlockCoins;
	public Text TotalCoins;
	/// <summary>
	/// Bar images whose fillAmount, from 0 to 1, the Show coroutines raise in steps of 0.05.
	/// </summary>
	public Image SpeedLimit;
	public Image HandlingLimit;
	public Image BrakeLimit;
	public Image NitroLimit;
	
	/// <summary>
	/// Working copy of the stored coin total, used while FreeCoins adds a reward.
	/// </summary>
	int CoinsCounter;
	
	public GameObject TwitterButton;
	public GameObject RateUsButton;
	public GameObject PlayBtn;
	
	void Start()
	{
		// The ad libraries are started and fetch their ads here, so a video or interstitial can be
		// ready when FreeCoins or LoadGameScene asks for one.
		Advertisement.Initialize ("UNITY_ADS_GAME_ID");

		Heyzap.HeyzapAds.start("HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
		NitroNot.SetActive(false);
		NitroYes.SetActive(false);
		// The banner named "defaultBanner" is removed before a new one is shown at the top; each
		// panel change below repeats this remove-then-show pair.
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		admob.Admob.Instance().loadInterstitial();
		
		TotalCoins.text = "" + PlayerPrefs.GetInt ("Coins");
		// The stat bars start empty so the coroutines animate up from zero.
		SpeedLimit.GetComponent<Image>().fillAmount = 0;
		HandlingLimit.GetComponent<Image>().fillAmount = 0;
		BrakeLimit.GetComponent<Image>().fillAmount = 0;

		// Every arrow, car and popup is hidden first; the branch for the current car then turns on
		// only its own pieces.
		Next2.SetActive (false);
		Next3.SetActive (false);
		Next4.SetActive (false);
		Next5.SetActive (false);
		Back1.SetActive (false);
		Back2.SetActive (false);
		Back3.SetActive (false);
		Back4.SetActive (false);
		Car1.SetActive (false);
		Car2.SetActive (false);
		Car3.SetActive (false);
		Car4.SetActive (false);
		Car5.SetActive (false);
		VideoNot.SetActive (false);
		AllCars.SetActive (false);

		// Cars 1 and 2 need no purchase, so their branches hide the lock.
		if (CheckCarSelection == 1) 
		{
			NitroNot.SetActive (true);
			Car1.SetActive (true);
			Next2.SetActive (true);
			LockButton.SetActive(false);
			UnlockCoins.text = "1800";
			
			StartCoroutine(ShowSpeed());
			StartCoroutine(ShowHandling());
			StartCoroutine(ShowBrake());
			StartCoroutine(ShowNitroLimit());
		}
		if (CheckCarSelection == 2) 
		{
			NitroYes.SetActive (true);
			Car2.SetActive (true);
			Next3.SetActive (true);
			Back1.SetActive (true);
			LockButton.SetActive(false);
			
			StartCoroutine(ShowSpeed());
			StartCoroutine(ShowHandling());
			StartCoroutine(ShowBrake());
			StartCoroutine(ShowNitroLimit());
		}
		if (CheckCarSelection == 3) 
		{
			NitroYes.SetActive (true);
			Car3.SetActive (true);
			Next4.SetActive (true);
			Back2.SetActive (true);
			// GetInt returns 0 for a missing key, so car 3 stays locked until UnloackCar stores 1
			// under "Car3".
			if(PlayerPrefs.GetInt("Car3") == 1)
			{
				LockButton.SetActive(false);
			}
			else
			{
				LockButton.SetActive(true);
			}
			// This price must match the amount UnloackCar checks and subtracts for the same car.
			UnlockCoins.text = "60000";
			StartCoroutine(ShowSpeed());
			StartCoroutine(ShowHandling());
			StartCoroutine(ShowBrake());
			StartCoroutine(ShowNitroLimit());

		}
		if (CheckCarSelection == 4) 
		{
			NitroYes.SetActive (true);
			Car4.SetActive (true);
			Next5.SetActive (true);
			Back3.SetActive (true);
			if(PlayerPrefs.GetInt("Car4") == 1)
			{
				LockButton.SetActive(false);
			}
			else
			{
				LockButton.SetActive(true);
			}
			UnlockCoins.text = "75000";
			StartCoroutine(ShowSpeed());
			StartCoroutine(ShowHandling());
			StartCoroutine(ShowBrake());
			StartCoroutine(ShowNitroLimit());
		}
		if (CheckCarSelection == 5) 
		{
			NitroYes.SetActive (true);
			Car5.SetActive (true);
			Back4.SetActive (true);
			if(PlayerPrefs.GetInt("Car5") == 1)
			{
				LockButton.SetActive(false);
			}
			else
			{
				LockButton.SetActive(true);
			}
			UnlockCoins.text = "120000";
			StartCoroutine(ShowSpeed());
			StartCoroutine(ShowHandling());
			StartCoroutine(ShowBrake());
			StartCoroutine(ShowNitroLimit());
		}
		// The main panel is the default view; the CheckNext block below can replace it.
		GamePanal.SetActive (true);
		StagesPanal.SetActive (false);
		CarSelectionPanal.SetActive (false);
		LoadingPanal.SetActive (false);
		
		// All locks are shown first, then each stage whose "L" key holds 1 is opened; a stage with
		// no saved key stays locked.
		Lock2.SetActive (true);
		Lock3.SetActive (true);
		Lock4.SetActive (true);
		Lock5.SetActive (true);
		Lock6.SetActive (true);
		Lock7.SetActive (true);
		Lock8.SetActive (true);
		Lock9.SetActive (true);
		Lock10.SetActive (true);
		Lock11.SetActive (true);
		Lock12.SetActive (true);
		Lock13.SetActive (true);
		Lock14.SetActive (true);
		Lock15.SetActive (true);
		
		if (PlayerPrefs.GetInt ("L2") == 1) {
			Lock2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L3") == 1) {
			Lock3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L4") == 1) {
			Lock4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L5") == 1) {
			Lock5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L6") == 1) {
			Lock6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L7") == 1) {
			Lock7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L8") == 1) {
			Lock8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L9") == 1) {
			Lock9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L10") == 1) {
			Lock10.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L11") == 1) {
			Lock11.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L12") == 1) {
			Lock12.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L13") == 1) {
			Lock13.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L14") == 1) {
			Lock14.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("L15") == 1) {
			Lock15.SetActive (false);
		}
		// When GameManager.CheckNext is 1 the menu opens straight on car selection; it is reset to
		// 0 so this happens only once per setting.
		if(GameManager.CheckNext == 1)
		{
			GamePanal.SetActive (false);
			CarSelectionPanal.SetActive (true);
			AllCars.SetActive(true);
			GameManager.CheckNext = 0;
		}
		
		StartCoroutine(ShowButtonAnimation());

	}
	
	/// <summary>
	/// Slides the Twitter and rate buttons apart sideways and the play button upward over 19 steps,
	/// one about every 0.01 s. Each step moves 385 times the frame time, so the total distance
	/// depends on frame rate.
	/// </summary>
	IEnumerator ShowButtonAnimation()
	{
		print ("A");
		for (int i=0; i<=18; i++) 
		{
			print(i);
			TwitterButton.transform.Translate (385 * Time.deltaTime,0,0);
			RateUsButton.transform.Translate (-385 * Time.deltaTime,0,0);
			PlayBtn.transform.Translate (0,385*Time.deltaTime,0);
			yield return new WaitForSeconds(0.01f);
		}
	}

	void Update()
	{
		// GetKey is true on every frame the key is held, so Escape quits at once.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		// The coin text is refreshed every frame, so changes made by UnloackCar or FreeCoins show
		// without any other call.
		TotalCoins.text = "" + PlayerPrefs.GetInt ("Coins");
	}
	
	/// <summary>
	/// Buys the shown car if the stored coins cover its price. Only the branch that matches
	/// CheckCarSelection can run: with 70000 coins on car 3 it stores Car3 = 1 and leaves 10000
	/// coins, while with 50000 nothing changes and the lock stays. Cars 1 and 2 have no branch.
	/// </summary>
	public void UnloackCar()
	{
		if (CheckCarSelection == 3 && PlayerPrefs.GetInt ("Coins") >= 60000) {
			PlayerPrefs.SetInt ("Car3", 1);
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") - 60000));
			LockButton.SetActive (false);
		}
		if (CheckCarSelection == 4 && PlayerPrefs.GetInt ("Coins") >= 75000) {
			PlayerPrefs.SetInt ("Car4", 1);
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") - 75000));
			LockButton.SetActive (false);
		}
		if (CheckCarSelection == 5 && PlayerPrefs.GetInt ("Coins") >= 120000) {
			PlayerPrefs.SetInt ("Car5", 1);
			PlayerPrefs.SetInt ("Coins", (PlayerPrefs.GetInt ("Coins") - 120000));
			LockButton.SetActive (false);
		}
	}
	/// <summary>
	/// Raises the speed bar to a target for each car, one 0.05 step every 0.01 s. The loop stops at
	/// the last step not above the target: for car 3, Sn = 0.58 gives 0, 0.05, up to 0.55, so the
	/// bar ends near 0.55. Any other car number leaves Sn at 0 and sets the fill to 0 once.
	/// </summary>
	IEnumerator ShowSpeed()
	{
		float Sn = 0;
		if (CheckCarSelection == 1) 
		{
			Sn = 0.34f;
		}
		if (CheckCarSelection == 2) 
		{
			Sn = 0.44f;
		}
		if (CheckCarSelection == 3) 
		{
			Sn = 0.58f;
		}
		if (CheckCarSelection == 4) 
		{
			Sn = 0.70f;
		}
		if (CheckCarSelection == 5) 
		{
			Sn = 0.84f;
		}
		
		for (float i=0; i<=Sn; i +=0.05f) 
		{
			SpeedLimit.GetComponent<Image>().fillAmount = i;
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	/// <summary>
	/// Steps the handling bar the same way; for car 2, Hn = 0.54 makes the bar end near 0.50.
	/// </summary>
	IEnumerator ShowHandling()
	{
		float Hn = 0;
		if (CheckCarSelection == 1) 
		{
			Hn = 0.24f;
		}
		if (CheckCarSelection == 2) 
		{
			Hn = 0.54f;
		}
		if (CheckCarSelection == 3) 
		{
			Hn = 0.44f;
		}
		if (CheckCarSelection == 4) 
		{
			Hn = 0.64f;
		}
		if (CheckCarSelection == 5) 
		{
			Hn = 0.60f;
		}
		for (float i=0; i<=Hn; i +=0.05f) 
		{
			HandlingLimit.GetComponent<Image>().fillAmount = i;
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Steps the brake bar the same way, ending at the last 0.05 step not above Bn.
	/// </summary>
	IEnumerator ShowBrake()
	{
		float Bn = 0;
		if (CheckCarSelection == 1) 
		{
			Bn = 0.40f;
		}
		if (CheckCarSelection == 2) 
		{
			Bn = 0.35f;
		}
		if (CheckCarSelection == 3) 
		{
			Bn = 0.50f;
		}
		if (CheckCarSelection == 4) 
		{
			Bn = 0.60f;
		}
		if (CheckCarSelection == 5) 
		{
			Bn = 0.50f;
		}
		for (float i=0; i<=Bn; i +=0.05f) 
		{
			BrakeLimit.GetComponent<Image>().fillAmount = i;
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Steps the nitro bar the same way; car 1 has Nn = 0, so the loop runs once and leaves the bar
	/// empty, matching the NitroNot label.
	/// </summary>
	IEnumerator ShowNitroLimit()
	{
		float Nn = 0;
		if (CheckCarSelection == 1) 
		{
			Nn = 0f;
		}
		if (CheckCarSelection == 2) 
		{
			Nn = 0.35f;
		}
		if (CheckCarSelection == 3) 
		{
			Nn = 0.50f;
		}
		if (CheckCarSelection == 4) 
		{
			Nn = 0.6f;
		}
		if (CheckCarSelection == 5) 
		{
			Nn = 0.90f;
		}
		for (float i=0; i<=Nn; i +=0.05f) 
		{
			NitroLimit.GetComponent<Image>().fillAmount = i;
			yield return new WaitForSeconds(0.01f);
		}
	}
	/// <summary>
	/// Shows car 1 in place of car 2. Each navigation handler raises every car model's y, Car2 by
	/// 0.2 and the others by 0.1, and these offsets add up with every press.
	/// </summary>
	public void Back1Function()
	{
		Car1.transform.position = new Vector3(Car1.transform.position.x,Car1.transform.position.y + 0.1f,Car1.transform.position.z);
		Car2.transform.position = new Vector3(Car2.transform.position.x,Car2.transform.position.y + 0.2f,Car2.transform.position.z);
		Car3.transform.position = new Vector3(Car3.transform.position.x,Car3.transform.position.y + 0.1f,Car3.transform.position.z);
		Car4.transform.position = new Vector3(Car4.transform.position.x,Car4.transform.position.y + 0.1f,Car4.transform.position.z);
		Car5.transform.position = new Vector3(Car5.transform.position.x,Car5.transform.position.y + 0.1f,Car5.transform.position.z);

		NitroNot.SetActive (true);
		NitroYes.SetActive (false);
		Next2.SetActive (true);
		Next3.SetActive (false);
		Back1.SetActive (false);
		Car2.SetActive (false);
		Car1.SetActive (true);
		LockButton.SetActive (false);
		UnlockCoins.text = "1200";
		// CheckCarSelection must be set before the coroutines start, because each one reads it to
		// pick its target before its first yield.
		CheckCarSelection = 1;
		StartCoroutine(ShowSpeed());
		StartCoroutine(ShowHandling());
		StartCoroutine(ShowBrake());
		StartCoroutine(ShowNitroLimit());
	}
	
	/// <summary>
	/// Shows car 2 and hides cars 1 and 3 along with the arrows of cars 3 and 4; only Back1 and
	/// Next3 are turned on.
	/// </summary>
	public void Next2Function()
	{
		Car1.transform.position = new Vector3(Car1.transform.position.x,Car1.transform.position.y + 0.1f,Car1.transform.position.z);
		Car2.transform.position = new Vector3(Car2.transform.position.x,Car2.transform.position.y + 0.2f,Car2.transform.position.z);
		Car3.transform.position = new Vector3(Car3.transform.position.x,Car3.transform.position.y + 0.1f,Car3.transform.position.z);
		Car4.transform.position = new Vector3(Car4.transform.position.x,Car4.transform.position.y + 0.1f,Car4.transform.position.z);
		Car5.transform.position = new Vector3(Car5.transform.position.x,Car5.transform.position.y + 0.1f,Car5.transform.position.z);

		NitroYes.SetActive (true);
		NitroNot.SetActive (false);
		Next2.SetActive (false);
		Next3.SetActive (true);
		Back1.SetActive (true);
		Next4.SetActive (false);
		Back2.SetActive (false);
		Car2.SetActive (true);
		Car1.SetActive (false);
		Car3.SetActive (false);
		LockButton.SetActive (false);
		CheckCarSelection = 2;
		StartCoroutine(ShowSpeed());
		StartCoroutine(ShowHandling());
		StartCoroutine(ShowBrake());
		StartCoroutine(ShowNitroLimit());
	}
	
	/// <summary>
	/// Shows car 3 and hides cars 2 and 4; the lock follows the "Car3" key as in Start.
	/// </summary>
	public void Next3Function()
	{
		Car1.transform.position = new Vector3(Car1.transform.position.x,Car1.transform.position.y + 0.1f,Car1.transform.position.z);
		Car2.transform.position = new Vector3(Car2.transform.position.x,Car2.transform.position.y + 0.2f,Car2.transform.position.z);
		Car3.transform.position = new Vector3(Car3.transform.position.x,Car3.transform.position.y + 0.1f,Car3.transform.position.z);
		Car4.transform.position = new Vector3(Car4.transform.position.x,Car4.transform.position.y + 0.1f,Car4.transform.position.z);
		Car5.transform.position = new Vector3(Car5.transform.position.x,Car5.transform.position.y + 0.1f,Car5.transform.position.z);

		NitroYes.SetActive (true);
		NitroNot.SetActive (false);
		Next3.SetActive (false);
		Next4.SetActive (true);
		Back2.SetActive (true);
		Back3.SetActive (false);
		Next5.SetActive (false);
		Car2.SetActive (false);
		Car3.SetActive (true);
		Car4.SetActive (false);
		if(PlayerPrefs.GetInt("Car3") == 1)
		{
			LockButton.SetActive(false);
		}
		else
		{
			LockButton.SetActive(true);
		}
		UnlockCoins.text = "60000";
		CheckCarSelection = 3;
		StartCoroutine(ShowSpeed());
		StartCoroutine(ShowHandling());
		StartCoroutine(ShowBrake());
		StartCoroutine(ShowNitroLimit());
	}
	
	/// <summary>
	/// Shows car 4 and hides cars 3 and 5; the lock follows the "Car4" key.
	/// </summary>
	public void Next4Function()
	{
		Car1.transform.position = new Vector3(Car1.transform.position.x,Car1.transform.position.y + 0.1f,Car1.transform.position.z);
		Car2.transform.position = new Vector3(Car2.transform.position.x,Car2.transform.position.y + 0.2f,Car2.transform.position.z);
		Car3.transform.position = new Vector3(Car3.transform.position.x,Car3.transform.position.y + 0.1f,Car3.transform.position.z);
		Car4.transform.position = new Vector3(Car4.transform.position.x,Car4.transform.position.y + 0.1f,Car4.transform.position.z);
		Car5.transform.position = new Vector3(Car5.transform.position.x,Car5.transform.position.y + 0.1f,Car5.transform.position.z);

		NitroYes.SetActive (true);
		NitroNot.SetActive (false);
		Next4.SetActive (false);
		Next5.SetActive (true);
		Back3.SetActive (true);
		Back4.SetActive (false);
		Car3.SetActive (false);
		Car4.SetActive (true);
		Car5.SetActive (false);
		if(PlayerPrefs.GetInt("Car4") == 1)
		{
			LockButton.SetActive(false);
		}
		else
		{
			LockButton.SetActive(true);
		}
		UnlockCoins.text = "75000";
		CheckCarSelection = 4;
		StartCoroutine(ShowSpeed());
		StartCoroutine(ShowHandling());
		StartCoroutine(ShowBrake());
		StartCoroutine(ShowNitroLimit());
	}
	
	/// <summary>
	/// Car 5 is the last car, so no next arrow is turned on, only Back4.
	/// </summary>
	public void Next5Function()
	{
		Car1.transform.position = new Vector3(Car1.transform.position.x,Car1.transform.position.y + 0.1f,Car1.transform.position.z);
		Car2.transform.position = new Vector3(Car2.transform.position.x,Car2.transform.position.y + 0.2f,Car2.transform.position.z);
		Car3.transform.position = new Vector3(Car3.transform.position.x,Car3.transform.position.y + 0.1f,Car3.transform.position.z);
		Car4.transform.position = new Vector3(Car4.transform.position.x,Car4.transform.position.y + 0.1f,Car4.transform.position.z);
		Car5.transform.position = new Vector3(Car5.transform.position.x,Car5.transform.position.y + 0.1f,Car5.transform.position.z);

		NitroYes.SetActive (true);
		NitroNot.SetActive (false);
		Next5.SetActive (false);
		Back4.SetActive (true);
		Car4.SetActive (false);
		Car5.SetActive (true);
		if(PlayerPrefs.GetInt("Car5") == 1)
		{
			LockButton.SetActive(false);
		}
		else
		{
			LockButton.SetActive(true);
		}
		UnlockCoins.text = "120000";
		CheckCarSelection = 5;
		StartCoroutine(ShowSpeed());
		StartCoroutine(ShowHandling());
		StartCoroutine(ShowBrake());
		StartCoroutine(ShowNitroLimit());
	}
	
	/// <summary>
	/// Returns to the main panel, places the banner again and loads and shows a StartApp ad.
	/// </summary>
	public void Back()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.showAd ();
		GamePanal.SetActive (true);
		StagesPanal.SetActive (false);
		CarSelectionPanal.SetActive (false);
		AllCars.SetActive(false);
	}
	
	/// <summary>
	/// Opens car selection from the stages panel and shows the car models again with it.
	/// </summary>
	public void BackToCarSelection()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		GamePanal.SetActive (false);
		CarSelectionPanal.SetActive (true);
		StagesPanal.SetActive (false);
		AllCars.SetActive(true);
	}

	/// <summary>
	/// Goes from the main panel to car selection.
	/// </summary>
	public void PlayButton()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		GamePanal.SetActive (false);
		CarSelectionPanal.SetActive (true);
		AllCars.SetActive(true);
	}
	
	/// <summary>
	/// Leaves car selection for the stage list and hides the car models along with the car panel.
	/// </summary>
	public void StagesPanalShow()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0, "defaultBanner");
		CarSelectionPanal.SetActive (false);
		StagesPanal.SetActive (true);
		AllCars.SetActive(false);
	}
	
	/// <summary>
	/// All fifteen StageN handlers share this. It swaps the top banner for a 300 by 250 one at the
	/// top left, shows the interstitial and the loading panel, then starts the delayed load.
	/// </summary>
	void LoadGameScene()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");
		admob.Admob.Instance().showBannerRelative(new admob.AdSize(300, 250), admob.AdPosition.TOP_LEFT,0, "defaultBanner");
		admob.Admob.Instance().showInterstitial();
		LoadingPanal.SetActive (true);
		StartCoroutine (LoadGameSceneWithWait ());
	}
	
	/// <summary>
	/// Waits three seconds, then loads the scene at build index 2. CheckStage is already set by
	/// then, because the StageN handlers set it before calling LoadGameScene.
	/// </summary>
	IEnumerator LoadGameSceneWithWait()
	{
		yield return new WaitForSeconds (3);
		Application.LoadLevel (2);
	}
	
	/// <summary>
	/// Each StageN handler stores N, 1 to 15, in CheckStage and then calls LoadGameScene.
	/// </summary>
	public void Stage1()
	{
		CheckStage = 1;
		LoadGameScene ();
	}
	
	public void Stage2()
	{
		CheckStage = 2;
		LoadGameScene ();
	}
	
	public void Stage3()
	{
		CheckStage = 3;
		LoadGameScene ();
	}
	
	public void Stage4()
	{
		CheckStage = 4;
		LoadGameScene ();
	}
	
	public void Stage5()
	{
		CheckStage = 5;
		LoadGameScene ();
	}
	
	public void Stage6()
	{
		CheckStage = 6;
		LoadGameScene ();
	}
	
	public void Stage7()
	{
		CheckStage = 7;
		LoadGameScene ();
	}
	
	public void Stage8()
	{
		CheckStage = 8;
		LoadGameScene ();
	}
	
	public void Stage9()
	{
		CheckStage = 9;
		LoadGameScene ();
	}
	
	public void Stage10()
	{
		CheckStage = 10;
		LoadGameScene ();
	}
	
	public void Stage11()
	{
		CheckStage = 11;
		LoadGameScene ();
	}
	
	public void Stage12()
	{
		CheckStage = 12;
		LoadGameScene ();
	}
	
	public void Stage13()
	{
		CheckStage = 13;
		LoadGameScene ();
	}
	
	public void Stage14()
	{
		CheckStage = 14;
		LoadGameScene ();
	}
	
	public void Stage15()
	{
		CheckStage = 15;
		LoadGameScene ();
	}
	
	/// <summary>
	/// Grants 5000 coins for a video ad. The Heyzap video is tried first and Unity Ads second; the
	/// coins are stored before the ad is shown, so a total of 1000 becomes 6000. If neither has a
	/// video ready, the VideoNot popup appears and no coins are added.
	/// </summary>
	public void FreeCoins()
	{
		
		if(Heyzap.HZVideoAd.isAvailable())
		{
			CoinsCounter = PlayerPrefs.GetInt("Coins");
			CoinsCounter += 5000;
			PlayerPrefs.SetInt ("Coins", CoinsCounter);
			Heyzap.HZVideoAd.show();
		}
		else if (Advertisement.IsReady()) 
		{
			CoinsCounter = PlayerPrefs.GetInt("Coins");
			CoinsCounter += 5000;
			PlayerPrefs.SetInt ("Coins", CoinsCounter);
			
			
			Advertisement.Show();
		}
		else 
		{
			VideoNot.SetActive (true);
		}
		
	}
	
	/// <summary>
	/// Closes the popup that FreeCoins shows when no video is ready.
	/// </summary>
	public void videoNotFunction()
	{
		VideoNot.SetActive (false);
	}
	
	/// <summary>
	/// Opens the store page and stores Rated = 1 in PlayerPrefs.
	/// </summary>
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntgame");
		PlayerPrefs.SetInt ("Rated", 1);
	}
	

	
}
