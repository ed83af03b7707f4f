/*
 * Runs the level-finish trigger. The first time an object tagged Player enters it, OnTriggerEnter
 * shows one ad, stops every car and credits a coin reward in PlayerPrefs that depends on
 * MenuManager.CheckStage. It also unlocks the next stage's key, then hands off to WatingFunction.
 * WatingFunction sets the shared CheckComplete flag, freezes the cars, swaps the main camera for
 * the celebration cameras and effects, and starts PleaseWait, which shows the complete panel three
 * seconds later. Start must run first, since it hides the celebration objects and resets the flag
 * for the new level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class StageClear : MonoBehaviour
{
    /// <summary>
    /// Car1 to Car5 are the five selectable cars. Every one of them is stopped and frozen whichever
    /// car is selected, so all five slots must be assigned or those calls fail.
    /// </summary>
    public GameObject Car1, EndLight;
    public GameObject MainCamera;
    public GameObject SecondaryCamera;
    /// <summary>
    /// Start hides this and WatingFunction shows it; the numbered camera and effect pairs below are
    /// handled the same way.
    /// </summary>
    public GameObject Atishbazi;

    public GameObject SecondaryCamera2;
    public GameObject Atishbazi2;
    public GameObject Car2;

    public GameObject SecondaryCamera3;
    public GameObject Atishbazi3;
    public GameObject Car3;

    public GameObject SecondaryCamera4;
    public GameObject Atishbazi4;
    public GameObject Car4;

    public GameObject SecondaryCamera5;
    public GameObject Atishbazi5;
    public GameObject Car5;

    /// <summary>
    /// Shows the reward as a literal string written apart from the number actually added, so each
    /// stage's two values must be changed together.
    /// </summary>
    public Text Reward;

    public GameObject GamePanal;

    /// <summary>
    /// Holds the saved balance while a reward is added to it, between the read and the write back.
    /// </summary>
    int CoinsCounter;

    /// <summary>
    /// 0 means this level has not paid out yet. It is static, so every StageClear instance shares
    /// one flag, and Start sets it back to 0.
    /// </summary>
    public static int CheckComplete = 0;

    public GameObject CompletePanal;

    /// <summary>
    /// Offered on stages 3, 5, 7, 9, 11, 13, 14 and 15, but only while the saved "Rated" value is
    /// not 1.
    /// </summary>
    public GameObject RateUsPanel;

    void Start()
    {
        // Starts the ad services and preloads interstitial and video ads, so one may be ready by
        // the time the goal is reached.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZVideoAd.fetch();
        Heyzap.HZInterstitialAd.fetch();
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();


        // The celebration cameras and effects stay hidden until WatingFunction turns them on.
        SecondaryCamera.SetActive(false);
        Atishbazi.SetActive(false);

        SecondaryCamera2.SetActive(false);
        Atishbazi2.SetActive(false);

        SecondaryCamera3.SetActive(false);
        Atishbazi3.SetActive(false);

        SecondaryCamera4.SetActive(false);
        Atishbazi4.SetActive(false);

        SecondaryCamera5.SetActive(false);
        Atishbazi5.SetActive(false);

        RateUsPanel.SetActive(false);

        // WatingFunction later moves this light 200 units along each axis instead of turning it
        // off.
        EndLight.SetActive(true);

        CheckComplete = 0;
    }

    IEnumerator Ruku()
    {
        yield return new WaitForSeconds(0.2f);
        print("asldkfja;dlkfja;aldksfj");
    }

    private void OnTriggerEnter(Collider col)
    {
        // Only the first entry by a Player-tagged object counts; CheckComplete blocks any later
        // ones.
        if (col.gameObject.tag == "Player" && CheckComplete == 0)
        {
            // The banner is removed and then shown again under the same id, so repeated calls do
            // not stack banners.
            admob.Admob.Instance().removeBanner("defaultBanner");
            admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
            // At most one full-screen ad is shown: the first service that is ready, in this order,
            // wins. If none is ready, no ad is shown and the reward still follows.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            if (AppLovin.IsPreloadedInterstitialVideo())
            {
                AppLovin.ShowInterstitial();
                // Preloads the next interstitial so a later finish has one ready.
                AppLovin.PreloadInterstitial();
            }
            else
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
            }
            else
            if (Heyzap.HZInterstitialAd.isAvailable())
            {
                Heyzap.HZInterstitialAd.show();
            }
            else
            if (Heyzap.HZVideoAd.isAvailable())
            {
                Heyzap.HZVideoAd.show();
            }
            // Mutes only the selected car's engine; a selection outside 1 to 5 mutes none.
            if (MenuManager.CheckCarSelection == 1)
            {
                Car1.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled = false;
            }
            if (MenuManager.CheckCarSelection == 2)
            {
                Car2.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled = false;
            }
            if (MenuManager.CheckCarSelection == 3)
            {
                Car3.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled = false;
            }
            if (MenuManager.CheckCarSelection == 4)
            {
                Car4.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled = false;
            }
            if (MenuManager.CheckCarSelection == 5)
            {
                Car5.GetComponent<RCC_CarControllerV3>().engineSoundOn.enabled = false;
            }

            StartCoroutine(Ruku());
            // All five controllers are disabled regardless of which car is selected.
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car2.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car3.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car4.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car5.GetComponent<RCC_CarControllerV3>().enabled = false;
            GamePanal.SetActive(false);
            // Stage N sets key "L" plus N+1 to 1 and adds that stage's reward. For stage 3 with
            // 1000 saved coins, "L4" becomes 1, Coins becomes 26000 and the text reads 25000. A
            // stage outside 1 to 15 adds nothing, but the celebration still runs.
            if (MenuManager.CheckStage == 1)
            {
                PlayerPrefs.SetInt("L2", 1);
                // Read, add and write back; an unset "Coins" key reads as 0, so the first reward
                // becomes the whole balance.
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 12000;
                Reward.text = "12000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 2)
            {
                PlayerPrefs.SetInt("L3", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 18000;
                Reward.text = "18000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 3)
            {
                PlayerPrefs.SetInt("L4", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 25000;
                Reward.text = "25000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                // An unset "Rated" key reads as 0, so the panel shows until something saves 1
                // there.
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 4)
            {
                PlayerPrefs.SetInt("L5", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 26000;
                Reward.text = "26000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 5)
            {
                PlayerPrefs.SetInt("L6", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 27000;
                Reward.text = "27000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 6)
            {
                PlayerPrefs.SetInt("L7", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 28000;
                Reward.text = "28000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 7)
            {
                PlayerPrefs.SetInt("L8", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 29000;
                Reward.text = "29000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 8)
            {
                PlayerPrefs.SetInt("L9", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 30000;
                Reward.text = "30000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 9)
            {
                PlayerPrefs.SetInt("L10", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 30000;
                Reward.text = "30000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 10)
            {
                PlayerPrefs.SetInt("L11", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 35000;
                Reward.text = "35000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 11)
            {
                PlayerPrefs.SetInt("L12", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 40000;
                Reward.text = "40000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 12)
            {
                PlayerPrefs.SetInt("L13", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 45000;
                Reward.text = "45000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
            }
            if (MenuManager.CheckStage == 13)
            {
                PlayerPrefs.SetInt("L14", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 50000;
                Reward.text = "50000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            if (MenuManager.CheckStage == 14)
            {
                PlayerPrefs.SetInt("L15", 1);
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 55000;
                Reward.text = "55000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            // The last stage pays out but sets no unlock key.
            if (MenuManager.CheckStage == 15)
            {
                CoinsCounter = PlayerPrefs.GetInt("Coins");
                CoinsCounter = CoinsCounter + 60000;
                Reward.text = "60000";
                PlayerPrefs.SetInt("Coins", CoinsCounter);
                if (PlayerPrefs.GetInt("Rated") != 1)
                {
                    RateUsPanel.SetActive(true);
                }
            }
            // Runs after the reward is saved, so the payout is stored before the flag and camera
            // change.
            WatingFunction();
        }
    }
    void WatingFunction()
    {
        // The goal pays once: a later entry changes nothing until Start clears this for the next
        // level.
        CheckComplete = 1;
        // Kinematic bodies are no longer moved by physics, so the cars stay where they crossed the
        // goal.
        Car1.GetComponent<Rigidbody>().isKinematic = true;
        Car2.GetComponent<Rigidbody>().isKinematic = true;
        Car3.GetComponent<Rigidbody>().isKinematic = true;
        Car4.GetComponent<Rigidbody>().isKinematic = true;
        Car5.GetComponent<Rigidbody>().isKinematic = true;
        // Moves the light 200 units away on x, y and z, so it leaves the view while staying
        // active.
        EndLight.transform.position = new Vector3(EndLight.transform.position.x + 200, EndLight.transform.position.y + 200, EndLight.transform.position.z + 200);
        // The main camera is turned off and all five secondary cameras turned on, so which one
        // renders depends on their camera settings.
        MainCamera.SetActive(false);
        SecondaryCamera.SetActive(true);
        Atishbazi.SetActive(true);

        SecondaryCamera2.SetActive(true);
        Atishbazi2.SetActive(true);

        SecondaryCamera3.SetActive(true);
        Atishbazi3.SetActive(true);

        SecondaryCamera4.SetActive(true);
        Atishbazi4.SetActive(true);

        SecondaryCamera5.SetActive(true);
        Atishbazi5.SetActive(true);
        // Runs as a coroutine on this object, so the panel only appears if this object stays
        // active for the full delay.
        StartCoroutine(PleaseWait());
    }

    IEnumerator PleaseWait()
    {
        // WaitForSeconds uses scaled time, so a time scale of 0 holds the panel back.
        yield return new WaitForSeconds(3f);

        CompletePanal.SetActive(true);
    }
}
