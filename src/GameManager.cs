using UnityEngine;
using EasyMobile;

/// <summary>
/// Holds the level's kill count, raised by the enemies, and records the store's purchases as the
/// PlayerPrefs keys that GunSelecltionScript reads.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int KilledEnemiesCount;

    void Awake()
    {
        Instance = this;
        IAPManager.PurchaseCompleted += OnPurchaseCompleted;
    }

    void OnDestroy()
    {
        IAPManager.PurchaseCompleted -= OnPurchaseCompleted;
    }

    void OnPurchaseCompleted(string productName)
    {
        if (productName == "BuyMp5")
        {
            PlayerPrefs.SetInt("BuyGun1", 1);
            PlayerPrefs.SetInt("Mp5Purchased", 1);
        }
        if (productName == "BuyShotGun")
        {
            PlayerPrefs.SetInt("BuyGun2", 1);
            PlayerPrefs.SetInt("ShotGunPurchased", 1);
        }
        if (productName == "BuySniper")
        {
            PlayerPrefs.SetInt("BuyGun3", 1);
            PlayerPrefs.SetInt("SniperPurchased", 1);
        }
    }
}
