/*
 * Drives a five-slot robot-car picker. NextChar and previousChar step currentCar through 0..4 and
 * show only the matching entries of RobotModels and RobotCarStats. They also set the price text
 * and the lock, buy and next controls from the "BuyShirt" PlayerPrefs keys. Each owned car is
 * written to "SelectedCarIndex" as soon as it is shown, so that key holds the last unlocked car
 * viewed. Buy spends "GameCurrency" to set the key for the current car, and GoTOGameplay moves on
 * to the LevelSelection scene. All progress lives in PlayerPrefs, which is how other scenes read
 * the choice and the balance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Robot-car selection screen. currentCar ranges 0..4 and indexes RobotModels, RobotCarStats and
/// Shirtprices together. Cars 1..4 are unlocked by the PlayerPrefs keys "BuyShirt1".."BuyShirt4";
/// car 0 has no key and is always shown unlocked.
/// </summary>
public class CharacterSelection : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Each time the scene loads, the stored choice falls back to car 0. This matches
        // currentCar, whose default value is 0, so the saved index and the car on show agree
        // before any button is pressed.
        PlayerPrefs.SetInt("SelectedCarIndex", 0);

    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so the balance on screen drops as soon as Buy writes it.
        // PlayerPrefs.GetInt returns 0 for a key that was never set.
        InGameCurreny.text = "€ " + PlayerPrefs.GetInt("GameCurrency");
        PlayerLevel.text = "LV . " + PlayerPrefs.GetInt("PlayerLevel");
    }

    /// <summary>
    /// Price per car, indexed by currentCar, so it needs five entries. The browse methods never
    /// display entry 0.
    /// </summary>
    public int[] Shirtprices;
    public GameObject LockImage;
    public GameObject Nextbutton;
    public GameObject buybutton;
    public Text InGameCurreny;
    public Text PlayerLevel;
    public Material TopsMaterial;
    private Texture ShirtTexture;
    /// <summary>
    /// Index of the car on show, kept within 0..4 by the guards in NextChar and previousChar.
    /// </summary>
    private int currentCar;
    public Image loadingBar;
    private AsyncOperation async;
    public Text ShirtPriceText;
    public GameObject PopUpNotEnough;
    public GameObject Loading;
    public Image bar;


    public void NextChar()
    {

        // The upper bound 4 is written here directly rather than taken from RobotModels.Length.
        // Adding a sixth car means changing this guard, the branches below and Shirtprices
        // together.
        if (currentCar < 4)
        {
            currentCar++;
            SoundManager.instance.OnButtonPressedSound();


            // Hides every model and stat panel before one pair is shown, so exactly one pair is
            // visible. RobotCarStats must be at least as long as RobotModels, or this loop throws.
            for (int i = 0; i < RobotModels.Length; i++)
            {
                RobotModels[i].SetActive(false);
                RobotCarStats[i].SetActive(false);
            }


            RobotModels[currentCar].SetActive(true);
            RobotCarStats[currentCar].SetActive(true);

            if (currentCar == 0)
            {
                LockImage.SetActive(false);
            }
            if (currentCar == 1)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                // An unset key reads 0, so a car stays locked until Buy writes 1. While a car is
                // locked, Nextbutton is hidden and SelectedCarIndex keeps its old value: browsing
                // car 0, then an owned car 1, then a locked car 2 leaves the key at 1.
                if (PlayerPrefs.GetInt("BuyShirt1") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 1);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }

            if (currentCar == 2)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt2") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 2);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (currentCar == 3)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt3") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 3);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }

            if (currentCar == 4)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt4") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 4);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
        }
    }

    public void previousChar()
    {
        // Mirrors NextChar, stepping down with a floor of 0.
        if (currentCar > 0)
        {
            currentCar--;

            for (int i = 0; i < RobotModels.Length; i++)
            {
                RobotModels[i].SetActive(false);
                RobotCarStats[i].SetActive(false);
            }

            RobotModels[currentCar].SetActive(true);
            RobotCarStats[currentCar].SetActive(true);


            SoundManager.instance.OnButtonPressedSound();


            // Car 0 needs no price or purchase check, so only the buttons and the stored choice
            // are reset.
            if (currentCar == 0)
            {
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
                PlayerPrefs.SetInt("SelectedCarIndex", 0);
            }
            // Cars 1..4 repeat NextChar's checks here, so a change to the unlock rules has to be
            // made in both methods.
            if (currentCar == 1)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt1") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 1);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (currentCar == 2)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt2") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 2);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (currentCar == 3)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt3") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 3);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (currentCar == 4)
            {
                ShirtPriceText.text = "€ " + Shirtprices[currentCar];
                if (PlayerPrefs.GetInt("BuyShirt4") == 1)
                {
                    LockImage.SetActive(false);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                    PlayerPrefs.SetInt("SelectedCarIndex", 4);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
        }
    }


    public void Buy()
    {
        SoundManager.instance.OnButtonPressedSound();
        // The test is >=, so a balance equal to the price is enough. Example: currentCar 3,
        // Shirtprices[3] = 300 and GameCurrency = 500 give BuyShirt3 = 1 and a balance of 200.
        // With a balance of 250, only the popup appears and nothing is written.
        if (PlayerPrefs.GetInt("GameCurrency") >= Shirtprices[currentCar])
        {
            // "BuyShirt" + currentCar builds the same keys the browse methods read, such as
            // "BuyShirt3" for car 3.
            PlayerPrefs.SetInt("BuyShirt" + currentCar, 1);
            PlayerPrefs.SetInt("GameCurrency", PlayerPrefs.GetInt("GameCurrency") - Shirtprices[currentCar]);
            LockImage.SetActive(false);
            Nextbutton.SetActive(true);
            buybutton.SetActive(false);
            // Buying also selects the car right away, the same as viewing an owned one.
            PlayerPrefs.SetInt("SelectedCarIndex", currentCar);
        }
        else
        {
            // The popup stays open until ExitCashPopup hides it.
            PopUpNotEnough.SetActive(true);
        }
    }

    public void ExitCashPopup()
    {
        SoundManager.instance.OnButtonPressedSound();
        PopUpNotEnough.SetActive(false);
    }

    public void GoTOGameplay()
    {
        SoundManager.instance.OnButtonPressedSound();
        // The ad is requested with argument 2 before LevelSelection loads. The chosen car reaches
        // later scenes only through SelectedCarIndex.
        AdsManager.instance.ShowThisSceneAds(2);
        SceneManager.LoadScene("LevelSelection");
    }



    public void BackTOGunSlection()
    {
        SoundManager.instance.OnButtonPressedSound();
        SceneManager.LoadScene("MainMenu");
    }


    IEnumerator LoadScene()
    {

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Gameplay");
        while (!asyncLoad.isDone)
        {
            bar.fillAmount = asyncLoad.progress;
            yield return null;
        }
    }

    public void ShowRewardedVideo()
    {
        SoundManager.instance.OnButtonPressedSound();
        // Hands the rewarded ad to AdsManager; no reward is granted inside this class.
        AdsManager.instance.ShowRewardedVideo();
    }

    /// <summary>
    /// One model per car index 0..4. RobotCarStats below is indexed the same way.
    /// </summary>
    public GameObject[] RobotModels;
    public GameObject[] RobotCarStats;
}
