/*
 * Tests the main menu scene: Start sets the platform, then builds and loads scene 0, whose start
 * sets up the ad networks on Android and shows one of two video ads.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : GameTest
{
    MainMenuScene menu;

    MainMenuScene Start(RuntimePlatform platform)
    {
        Application.platform = platform;
        Host.Scene(0, () => menu = MainMenu());
        Application.LoadLevel(0);
        Run(1);
        return menu;
    }

    [Fact]
    public void MenuButtonsPlayOpenLinksAndAskBeforeQuitting()
    {
        Start(RuntimePlatform.LinuxPlayer);

        // The two link buttons open store pages, exit asks in a dialog before quitting, no closes
        // it, yes quits, and play loads scene 1.
        menu.MoreAppsLink();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
        menu.Button_Rateus();
        Assert.Equal("market://details?id=com.example.offroad.racing", Application.openedURL);
        menu.gameObject.SendMessage("Exitbutton");
        Assert.True(menu.ExitDialoge.activeSelf);
        menu.gameObject.SendMessage("On_noClick");
        Assert.False(menu.ExitDialoge.activeSelf);
        Assert.False(Application.quit);
        menu.Onyesclick();
        Assert.True(Application.quit);
        menu.Playbutton();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, true)]
    [InlineData(RuntimePlatform.LinuxPlayer, false)]
    public void AdsAreSetUpOnAndroidOnly(RuntimePlatform platform, bool setUp)
    {
        Start(platform);

        // Each setup line is logged on Android and none of them on Linux.
        foreach (var line in new[] { "AdMob: BANNER banner loaded", "Unity Ads initialized", "Chartboost: interstitial cached", "AdMob: banner shown", "AdMob: interstitial loaded",
                                     "StartApp: initialized", "AdColony configured", "Leadbolt: session started" })
            Assert.Equal(setUp, log.ToString().Contains(line));
    }

    [Fact]
    public void EachStartShowsTheOtherAd()
    {
        Start(RuntimePlatform.Android);
        Assert.Contains("Unity Ads: ad shown", log.ToString());
        Assert.DoesNotContain("AdColony: video shown", log.ToString());

        // The second start shows the other video ad and leaves the saved Adsflag at 0, so the
        // choice alternates between starts.
        Start(RuntimePlatform.Android);
        Assert.Contains("AdColony: video shown", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("Adsflag"));
    }

    [Fact]
    public void BackKeyClosesTheStartAppAdThenQuits()
    {
        Start(RuntimePlatform.LinuxPlayer);
        adstest.Instance.Show_startApp();

        // With a StartApp ad up, back closes it and the app keeps running on the next frame; only
        // a second back quits.
        Host.KeyUp(KeyCode.Escape);
        Run(1);
        Assert.Contains("StartApp: ad closed for StartApp", log.ToString());
        Assert.False(Application.quit);
        Run(1);
        Assert.False(Application.quit);
        Host.KeyUp(KeyCode.Escape);
        Run(1);
        Assert.True(Application.quit);
    }
}
