/*
 * Drives a four-slot gun picker. NextGun and previousGun slide the models with iTween, show the
 * matching GunStats entry and set the lock, buy and next controls from the "BuyGun" keys. Each
 * slot maps to a fixed "SelectedGunIndex" value: 0 to 2, 1 to 4, 2 to 3 and 3 to 7. That value is
 * written whenever an owned slot is shown. Buy passes the slot's product name to
 * IAPManager.Purchase, and Update watches pairs of PlayerPrefs flags so it can unlock the controls
 * once a purchase is recorded. GoToNext moves on to CharacterSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using UnityEngine.SceneManagement;

public class GunSelecltionScript : MonoBehaviour
{
    /// <summary>
    /// Indexed by CurrentGun 0..3 and moved along local x. The gun on show sits at 0, and the
    /// others are pushed to -4 or 4.
    /// </summary>
    public GameObject[] GunModels;
    public GameObject[] GunStats;
    public Text InGameCurreny;
    public Text PlayerLevel;
    /// <summary>
    /// Shown with "$ " for slots 1..3. Buy does not read these values; the charge goes through
    /// IAPManager.
    /// </summary>
    public float[] GunPrices;
    private int CurrentGun;
    public Text PriceText;
    public GameObject LockImage;
    public GameObject Nextbutton;
    public GameObject buybutton;
    public GameObject PopUpNotEnough;
    public Text TotalCoinsCounter;

    public Material PistolMaterialold;
    public Material PistolMaterialnew;
    public Texture Gun;

    // Start is called before the first frame update
    void Start()
    {
        // Slot 0 needs no purchase and CurrentGun starts at 0, so slot 0's mapped value 2 is
        // stored on every scene load.
        PlayerPrefs.SetInt("SelectedGunIndex", 2);
    }

    // Update is called once per frame
    void Update()
    {
        InGameCurreny.text = "" + PlayerPrefs.GetInt("GameCurrency");
        PlayerLevel.text = "LV . " + PlayerPrefs.GetInt("PlayerLevel");

            // Each check needs both the ownership key and a one-shot flag. Clearing the flag right
            // away makes the block run once per purchase rather than every frame. Example: BuyGun2
            // = 1 and ShotGunPurchased = 1 store 3 and reset the flag to 0, so the next frame
            // skips the block.
            if (PlayerPrefs.GetInt("BuyGun1") == 1 && PlayerPrefs.GetInt("Mp5Purchased") == 1)
            {
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
                PlayerPrefs.SetInt("SelectedGunIndex", 4);
                PlayerPrefs.SetInt("Mp5Purchased", 0);
            }
            if (PlayerPrefs.GetInt("BuyGun2") == 1 && PlayerPrefs.GetInt("ShotGunPurchased") == 1)
            {
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
                PlayerPrefs.SetInt("SelectedGunIndex", 3);
                PlayerPrefs.SetInt("ShotGunPurchased", 0);
            }
            if (PlayerPrefs.GetInt("BuyGun3") == 1 && PlayerPrefs.GetInt("SniperPurchased") == 1)
            {
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
                PlayerPrefs.SetInt("SelectedGunIndex", 7);
                PlayerPrefs.SetInt("SniperPurchased", 0);
            }
        }  
    

    public void NextGun()
    {
        // The bound 3 is written here directly. GunModels, GunStats and GunPrices each need at
        // least four entries, and the stats loop below also assumes four.
        if (CurrentGun < 3)
        {
            SoundManager.instance.OnButtonPressedSound();
            // The outgoing model is sent to local x -4 before CurrentGun advances, and the
            // incoming one is sent to 0. Both moves take 0.5 s at linear speed.
            iTween.MoveTo(GunModels[CurrentGun], iTween.Hash("x", -4, "time", 0.5f, "easeType", "linear", "loopType", "none", "islocal", true));
            CurrentGun++;
            iTween.MoveTo(GunModels[CurrentGun], iTween.Hash("x", 0, "time", 0.5f, "easeType", "linear", "loopType", "none", "islocal", true));
            for (int i = 0; i <= 3; i++)
            {
                GunStats[i].SetActive(false);
            }
            GunStats[CurrentGun].SetActive(true);
            if (CurrentGun == 0)
            {
                PlayerPrefs.SetInt("SelectedGunIndex", 2);
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
                print("Truck 1");
            }
            if (CurrentGun == 1)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                // Unset keys read 0, so slots 1..3 stay locked, with Nextbutton hidden, until
                // "BuyGun1".."BuyGun3" hold 1. While a slot is locked, SelectedGunIndex keeps its
                // last value.
                if (PlayerPrefs.GetInt("BuyGun1") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 4);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (CurrentGun == 2)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                if (PlayerPrefs.GetInt("BuyGun2") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 3);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (CurrentGun == 3)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                if (PlayerPrefs.GetInt("BuyGun3") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 7);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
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

    public void previousGun()
    {
        // Mirrors NextGun with a floor of 0, sending the outgoing model to local x 4 instead of
        // -4.
        if (CurrentGun > 0)
        {
            SoundManager.instance.OnButtonPressedSound();
            iTween.MoveTo(GunModels[CurrentGun], iTween.Hash("x", 4, "time", 0.5f, "easeType", "linear", "loopType", "none", "islocal", true));
            CurrentGun--;
            iTween.MoveTo(GunModels[CurrentGun], iTween.Hash("x", 0, "time", 0.5f, "easeType", "linear", "loopType", "none", "islocal", true));
            for (int i = 0; i <= 3; i++)
            {
                GunStats[i].SetActive(false);
            }
            GunStats[CurrentGun].SetActive(true);
            if (CurrentGun == 0)
            {
                PlayerPrefs.SetInt("SelectedGunIndex", 2);
                LockImage.SetActive(false);
                Nextbutton.SetActive(true);
                buybutton.SetActive(false);
            }
            if (CurrentGun == 1)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                if (PlayerPrefs.GetInt("BuyGun1") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 4);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (CurrentGun == 2)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                if (PlayerPrefs.GetInt("BuyGun2") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 3);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
                }
                else
                {
                    LockImage.SetActive(true);
                    Nextbutton.SetActive(false);
                    buybutton.SetActive(true);
                }
            }
            if (CurrentGun == 3)
            {
                PriceText.text = "$ " + GunPrices[CurrentGun];
                if (PlayerPrefs.GetInt("BuyGun3") == 1)
                {
                    LockImage.SetActive(false);
                    PlayerPrefs.SetInt("SelectedGunIndex", 7);
                    Nextbutton.SetActive(true);
                    buybutton.SetActive(false);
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

    /// <summary>
    /// Slot 0 has no product, so there Buy only plays the sound. The three product names pair with
    /// slots 1..3. The ownership keys and flags that Update waits for are not written by this
    /// class.
    /// </summary>
    public void Buy()
    {
        SoundManager.instance.OnButtonPressedSound();
        if (CurrentGun == 1)
        {
            IAPManager.Purchase("BuyMp5");
        }
        if (CurrentGun == 2)
        {
            IAPManager.Purchase("BuyShotGun");
        }
        if (CurrentGun == 3)
        {
            IAPManager.Purchase("BuySniper");
        }
    }



    public void GobackToMenu()
    {
        SoundManager.instance.OnButtonPressedSound();
        SceneManager.LoadScene("MainMenu");
    }
    public void GoToNext()
    {
        // The ad is shown with argument 1 before CharacterSelection loads. SelectedGunIndex
        // carries over as last written here.
        AdsManager.instance.ShowThisSceneAds(1);
        SoundManager.instance.OnButtonPressedSound();
        SceneManager.LoadScene("CharacterSelection");
    }

}
