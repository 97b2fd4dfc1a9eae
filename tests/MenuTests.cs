/*
 * Checks the menu scene the host boots into: default prefs, settings kept across a restart, panel
 * switching, shops, upgrades, screenshots and ad calls. These tests do not call Level, so Money
 * and other prefs are set directly before acting, and timed waits let menu animations finish
 * before panels are checked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BootCreatesDefaultSettingsAndOpensTheMenu()
    {
        // A fresh prefs file gets defaults on boot, such as health price 250 and level money 150
        // for 3K and 75 for 3P; LevelTests relies on the 3K amount.
        Assert.Equal("MainMenuKiller", Scene);
        Assert.Equal(250, Pref("PriceHealth"));
        Assert.Equal(150, Pref("3KM"));
        Assert.Equal(75, Pref("3PM"));
        Assert.Equal(1920, Screen.width);
        Assert.False(GameSettings.Instance.bulletTime);
    }

    [Fact]
    public void SettingIsSavedAndLoadedAtTheNextStart()
    {
        // Restart quits, saving prefs, and starts again; blood must reload off while effects keep
        // their default on.
        Run("call GameSettings GameSettings.OnBlood false");
        Restart();
        Assert.False(GameSettings.Instance.blood);
        Assert.False(Get<Toggle>("BloodToggle").isOn);
        Assert.True(Get<Toggle>("EffectsToggle").isOn);
    }

    [Fact]
    public void SettingsTabShowsOnePanelAndGreysItsButton()
    {
        // Opening settings hides the main panel; the chosen tab shows only its own panel and greys
        // its button while the others stay white.
        Run("call MainMenu MainMenu.OpenSettings", "wait 1.1", "click GraphicsTab");
        Assert.True(Obj("GraphicsPanel").activeSelf);
        Assert.False(Obj("GamePanel").activeSelf);
        Assert.Equal(Color.gray, Get<Button>("GraphicsTab").colors.normalColor);
        Assert.Equal(Color.white, Get<Button>("GameTab").colors.normalColor);
        Assert.False(Obj("MainPanel").activeSelf);
    }

    [Fact]
    public void BlurSettingSwitchesTheBlurSpriteMaterial()
    {
        Assert.Equal("Sprites/Default", Get<Image>("Background").material.name);
        // Turning blur on swaps the background material and saves blur = 1.
        Run("call GameSettings GameSettings.OnBlur true");
        Assert.Equal("UI/Default", Get<Image>("Background").material.name);
        Assert.Equal(1, Pref("blur"));
    }

    [Fact]
    public void MenuPanelsSwapAfterTheirAnimations()
    {
        // Play stays locked during the first second of the intro.
        Assert.False(Get<Button>("PlayButton").interactable);
        Run("wait 1");
        Assert.True(Get<Button>("PlayButton").interactable);
        // Of two panel requests in a row the first wins: after 0.5 s Main still shows and Exit
        // never opens, and 0.6 s later Levels has replaced Main.
        Run("call MainMenu MainMenu.OpenLevels", "call MainMenu MainMenu.OpenExit", "wait 0.5");
        Assert.True(Obj("MainPanel").activeSelf);
        Assert.False(Obj("ExitPanel").activeSelf);
        Run("wait 0.6");
        Assert.False(Obj("MainPanel").activeSelf);
        Assert.True(Obj("LevelsPanel").activeSelf);
        Run("call MainMenu MainMenu.ConfirmExit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ArenaAndDescentOpenFromTheMenu()
    {
        // The Loading animator enters Show at once and Arena follows after 1.3 s; Host.Start then
        // runs again without a quit so the dismount button can be called, its fader nearly opaque
        // after 0.5 s and Descent loaded 0.8 s later.
        Run("call MainMenu MainMenu.LoadArena");
        Assert.True(Get<Animator>("Loading").GetCurrentAnimatorStateInfo(0).IsName("Show"));
        Run("wait 1.3");
        Assert.Equal("Arena", Scene);
        Host.Start();
        Run("call DismountButton MenuDismaunt.LoadLevel", "wait 0.5");
        Assert.True(Get<Image>("Fader").color.a > 0.9f);
        Run("wait 0.8");
        Assert.Equal("Descent", Scene);
    }

    [Fact]
    public void SelectModeShowsAndHidesTheLevelLists()
    {
        Run("call MainMenu MainMenu.OpenLevels", "wait 1.1", "call SelectMode SelectModeMenu.ShowSafeLevels", "wait 1");
        Assert.True(Obj("SafeLevels").activeSelf);
        Assert.False(Obj("DestroyLevels").activeSelf);
        Assert.Equal(1f, Get<CanvasGroup>("SelectMode").alpha);
        Run("call SelectMode SelectModeMenu.CloseChanged", "wait 1.1");
        Assert.False(Obj("SafeLevels").activeSelf);
    }

    [Fact]
    public void TutorialClosesOnlyOnce()
    {
        // Closing a second time after the tutorial is turned back on leaves it active at alpha 0
        // instead of deactivating it.
        Run("call Tutorial TutorialUI.CloseTutorial", "wait 0.5");
        Assert.False(Obj("Tutorial").activeSelf);
        Obj("Tutorial").SetActive(true);
        Run("call Tutorial TutorialUI.CloseTutorial", "wait 0.5");
        Assert.True(Obj("Tutorial").activeSelf);
        Assert.Equal(0f, Get<CanvasGroup>("Tutorial").alpha);
    }

    [Fact]
    public void LockedLevelDoesNothingAndUnlockedLevelOpens()
    {
        // 2K is locked with its lock shown, so clicking it stays in the menu, while 1K opens.
        Run("call MainMenu MainMenu.OpenLevels", "wait 1.1", "call SelectMode SelectModeMenu.ShowDestroyLevels", "wait 0.1");
        Assert.False(Get<Button>("2K").interactable);
        Assert.True(Obj("2K/Lock").activeSelf);
        Assert.False(Obj("1K/Lock").activeSelf);
        Run("click 2K", "wait 1.5");
        Assert.Equal("MainMenuKiller", Scene);
        Run("click 1K", "wait 1.5");
        Assert.Equal("1K", Scene);
    }

    [Fact]
    public void CarouselShopBrowsesBuysAndSaves()
    {
        // With 150 money, one step back hides the buy button, two further steps are too dear, and
        // the item bought costs 100 (150 → 50), saving Head1 and G_Mask = 1 and showing Heads1 on
        // the model.
        PlayerPrefs.SetInt("Money", 150);
        Run("call MainMenu MainMenu.OpenArena", "wait 1.1", "call CarouselShop UIShop.SetHead", "call CarouselShop UIShop.MovePrev");
        Assert.False(Obj("BuyButton").activeSelf);
        Run("call CarouselShop UIShop.MoveNext");
        Assert.True(Obj("BuyButton").activeSelf);
        Assert.True(Get<Button>("BuyButton").interactable);
        Run("call CarouselShop UIShop.MoveNext", "call CarouselShop UIShop.MoveNext");
        Assert.False(Get<Button>("BuyButton").interactable);
        Run("call CarouselShop UIShop.MovePrev", "click BuyButton");
        Assert.Equal(50, Pref("Money"));
        Assert.Equal(1, Pref("Head1"));
        Assert.Equal(1, Pref("G_Mask"));
        Assert.False(Obj("BuyButton").activeSelf);
        Assert.True(Obj("SkinModel0/Heads/Heads1").activeSelf);
    }

    [Fact]
    public void UpgradePaysRaisesTheLevelAndStopsAtFive()
    {
        PlayerPrefs.SetInt("Money", 100000);
        // The first health upgrade costs 250 (the PriceHealth default), sets Health 1, shows the
        // next price 6000 and fills a fifth of the bar; six clicks in all stop at level 5 with a
        // full bar, rebuilt full after a restart.
        Run("click HealthUp");
        Assert.Equal(99750, Pref("Money"));
        Assert.Equal(1, Pref("Health"));
        Assert.Equal("6000", Get<Text>("HealthUp/Price").text);
        Assert.Equal(0.2f, Get<Image>("HealthBar").fillAmount, 3);
        for (int i = 0; i < 5; i++) Run("click HealthUp");
        Assert.Equal(5, Pref("Health"));
        Assert.Equal(1f, Get<Image>("HealthBar").fillAmount, 3);
        Restart();
        Assert.Equal(1f, Get<Image>("HealthBar").fillAmount, 3);
    }

    [Fact]
    public void UpgradeIsRefusedWithoutMoney()
    {
        // 249 is refused for speed: neither Money nor Speed changes.
        PlayerPrefs.SetInt("Money", 249);
        Run("click SpeedUp");
        Assert.Equal(249, Pref("Money"));
        Assert.Equal(0, Pref("Speed"));
    }

    [Fact]
    public void SpaceInTheMenuWritesABlankScreenshot()
    {
        // A PNG begins with an 8-byte signature, then the IHDR length and type in bytes 8–15, so
        // bytes 16–19 and 20–23 are width and height as big-endian ints, here 1920 and 1080.
        File.Delete("Test.png");
        Run("key Space");
        byte[] png = File.ReadAllBytes("Test.png");
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8).ToArray());
        Assert.Equal(1920, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
        Assert.Equal(1080, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
        File.Delete("Test.png");
    }

    [Fact]
    public void QuitInterstitialAndBannerAreShown()
    {
        // Escape in the menu shows the quit interstitial, ShowBanner logs a shown ad, and
        // Host.Quit shows one too; clearing the log between steps keeps each check to its own
        // lines.
        Run("key Escape");
        Assert.Contains(log, line => line.StartsWith("GoogleMobileAds: interstitial") && line.EndsWith("shown"));
        log.Clear();
        Run("call GameSettings GameSettings.ShowBanner");
        Assert.Contains(log, line => line.EndsWith(" shown"));
        log.Clear();
        Host.Quit();
        Assert.Contains(log, line => line.EndsWith(" shown"));
    }

    [Fact]
    public void ControllerAdsShowAndPayMoney()
    {
        // ShowADToMoney pays 999, the same as the first MoneyAd reward in LevelTests.
        Run("call GameController GameController.ShowADToMoney");
        Assert.Equal(999, Pref("Money"));
        Run("call GameController GameController.ShowBanner");
        Assert.Contains("AdsMaster: interstitial shown", log);
    }
}
