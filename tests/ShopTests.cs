/*
 * Tests for the gun shop in the MainMenu scene and the car shop in the CharacterSelection scene.
 * Each test calls the shops' public methods, advances time with Frame or Engine.Run, and checks
 * which objects are active, the label texts and the PlayerPrefs keys. The SceneTest constructor
 * clears PlayerPrefs and turns store payment off, so every test starts with only the first gun and
 * car unlocked.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : SceneTest
{
    [Fact]
    public void GunShopSlidesModelsAndShowsStatsLockAndPrice()
    {
        GunSelecltionScript shop = Load<GunSelecltionScript>("MainMenu");
        shop.NextGun();
        // After 0.25 s the incoming model is about halfway through its slide, so x rounds to 2 at
        // one decimal place. The extra 0.3 s lets it settle at 0 while the old model rests at -4.
        Engine.Run(0.25f);
        Assert.Equal(2, shop.GunModels[1].transform.localPosition.x, 1);
        Engine.Run(0.3f);

        Assert.Equal(-4, shop.GunModels[0].transform.localPosition.x);
        Assert.Equal(0, shop.GunModels[1].transform.localPosition.x);
        for (int i = 0; i < 4; i++)
            Assert.Equal(i == 1, shop.GunStats[i].activeSelf);
        Assert.True(shop.LockImage.activeSelf && shop.buybutton.activeSelf);
        Assert.False(shop.Nextbutton.activeSelf);
        Assert.Equal("$ 0.99", shop.PriceText.text);
        // Stepping onto a locked gun does not change the stored index, so it stays 2, the index
        // stored for the first gun.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedGunIndex"));
    }

    [Fact]
    public void OwnedGunsMapToTheirIndexesBetweenTheEnds()
    {
        for (int gun = 1; gun < 4; gun++)
            PlayerPrefs.SetInt("BuyGun" + gun, 1);
        GunSelecltionScript shop = Load<GunSelecltionScript>("MainMenu");

        // With guns 1 to 3 owned, positions 1, 2 and 3 store indexes 4, 3 and 7. The repeated 7
        // shows that NextGun stops at the last gun instead of wrapping around.
        foreach (int index in new[] { 4, 3, 7, 7 })
        {
            shop.NextGun();
            Assert.Equal(index, PlayerPrefs.GetInt("SelectedGunIndex"));
            Assert.False(shop.LockImage.activeSelf);
        }
        // Going back stores 3, 4 and then 2 for position 0. The repeated 2 shows that previousGun
        // stops at the first gun.
        foreach (int index in new[] { 3, 4, 2, 2 })
        {
            shop.previousGun();
            Assert.Equal(index, PlayerPrefs.GetInt("SelectedGunIndex"));
        }
        Assert.True(shop.GunStats[0].activeSelf);
    }

    [Fact]
    public void BuyingAGunUnlocksItOnlyWhenTheStorePays()
    {
        GunSelecltionScript shop = Load<GunSelecltionScript>("MainMenu");
        shop.NextGun();
        shop.NextGun();
        // The third gun is at position 2. While the store does not pay, Buy changes neither the
        // lock nor BuyGun2.
        shop.Buy();
        Frame();
        Assert.True(shop.LockImage.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("BuyGun2"));

        IAPManager.paysForTest = true;
        shop.Buy();
        // The unlock shows up only after the next frame, not within Buy itself.
        Assert.True(shop.LockImage.activeSelf);
        Frame();
        Assert.False(shop.LockImage.activeSelf || shop.buybutton.activeSelf);
        Assert.True(shop.Nextbutton.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("BuyGun2"));
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedGunIndex"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShotGunPurchased"));
    }

    [Fact]
    public void GunShopLabelsAndSceneMoves()
    {
        PlayerPrefs.SetInt("GameCurrency", 1234);
        PlayerPrefs.SetInt("PlayerLevel", 3);
        GunSelecltionScript shop = Load<GunSelecltionScript>("MainMenu");
        Assert.Equal("1234", shop.InGameCurreny.text);
        Assert.Equal("LV . 3", shop.PlayerLevel.text);

        // GoToNext prints a message that contains "slot 1" and then switches scenes.
        Assert.Contains("slot 1", Printed(shop.GoToNext));
        Assert.Equal("CharacterSelection", SceneManager.GetActiveScene().name);
        shop = Load<GunSelecltionScript>("MainMenu");
        shop.GobackToMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // Going back loads a fresh copy of the scene, so the shop script is a different instance.
        Assert.NotSame(shop, Object.FindObjectOfType<GunSelecltionScript>());
    }

    [Fact]
    public void CarShopStoresOwnedCarsOnlyAndCarZeroOnTheWayBack()
    {
        PlayerPrefs.SetInt("BuyShirt2", 1);
        CharacterSelection shop = Load<CharacterSelection>("CharacterSelection");

        shop.NextChar();
        Assert.True(shop.LockImage.activeSelf && shop.RobotModels[1].activeSelf && shop.RobotCarStats[1].activeSelf);
        Assert.False(shop.RobotModels[0].activeSelf);
        Assert.Equal("€ 500", shop.ShirtPriceText.text);
        // Stepping onto the locked car 1 leaves SelectedCarIndex at 0. Moving on to the owned car
        // 2 stores 2.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCarIndex"));
        shop.NextChar();
        Assert.False(shop.LockImage.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCarIndex"));
        shop.previousChar();
        // Moving back onto the locked car keeps 2 stored. Only reaching car 0 stores 0 again.
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCarIndex"));
        shop.previousChar();
        Assert.False(shop.LockImage.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCarIndex"));
    }

    /// <summary>
    /// Car 1 costs 500. With 500 the purchase succeeds and leaves 0 currency. With 499 the currency
    /// stays as it was and the not-enough popup opens.
    /// </summary>
    [Theory]
    [InlineData(500, true)]
    [InlineData(499, false)]
    public void BuyingACarNeedsItsPrice(int currency, bool bought)
    {
        PlayerPrefs.SetInt("GameCurrency", currency);
        CharacterSelection shop = Load<CharacterSelection>("CharacterSelection");
        shop.NextChar();
        shop.Buy();

        Assert.Equal(!bought, shop.LockImage.activeSelf);
        Assert.Equal(!bought, shop.PopUpNotEnough.activeSelf);
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("BuyShirt1"));
        Assert.Equal(bought ? 0 : currency, PlayerPrefs.GetInt("GameCurrency"));
        Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("SelectedCarIndex"));
        shop.ExitCashPopup();
        Assert.False(shop.PopUpNotEnough.activeSelf);
    }

    [Fact]
    public void CarShopLabelsVideoAndSceneMoves()
    {
        PlayerPrefs.SetInt("GameCurrency", 1234);
        PlayerPrefs.SetInt("PlayerLevel", 3);
        CharacterSelection shop = Load<CharacterSelection>("CharacterSelection");
        Assert.Equal("€ 1234", shop.InGameCurreny.text);
        Assert.Equal("LV . 3", shop.PlayerLevel.text);

        // With no rewarded video available, the call only prints a message and adds no currency.
        Assert.Contains("no rewarded video", Printed(shop.ShowRewardedVideo));
        Assert.Equal(1234, PlayerPrefs.GetInt("GameCurrency"));
        shop.GoTOGameplay();
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        Load<CharacterSelection>("CharacterSelection").BackTOGunSlection();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
