/*
 * Tests the GameManger's pause, restart and game-over flow: Level starts a level's scene, and
 * GameOverMessage(value, score) ends it, writing the result message, saving the stars under Stars
 * plus the level minus one, and then showing the star images one at a time. The theory runs five
 * 0.35 s frames so every earned star is shown before its checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class GameOverTests : GameTest
{
    [Fact]
    public void PauseStopsTimeRestartReloadsAndMainMenuLeaves()
    {
        var manager = Level(1);
        // Pausing hides both control panels, mutes the listener and freezes level time, so five
        // frames leave timeSinceLevelLoad unchanged.
        manager.Pause_click();
        Assert.True(manager.pauseDialog.activeSelf);
        Assert.False(manager.Controls.activeSelf);
        Assert.False(manager.rightcontrolmanager.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        var paused = Time.timeSinceLevelLoad;
        Run(5);
        Assert.Equal(paused, Time.timeSinceLevelLoad);

        // Scene 2 is level 1's scene; building it on reload gives a fresh manager, while the
        // paused one is destroyed, which Unity's bool conversion reports as false.
        Host.Scene(2, () => Manager());
        manager.Restart_Click();
        Assert.False(manager);
        Assert.Equal(2, Application.loadedLevel);
        // The reloaded scene's first frame restores the time scale and the volume.
        Run(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        GameObject.Find("Main Camera").GetComponent<GameManger>().Main_menuClick();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseDoesNothingOnceTheGameIsOver()
    {
        var manager = Level(1);
        // Once the game is over, pause leaves the dialog hidden and time running.
        manager.GameOverMessage(false, 2);
        manager.Pause_click();

        Assert.False(manager.pauseDialog.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GameOverShowsTheResultHandbrakesEveryCarAndShowsStarsOneByOne()
    {
        var manager = Level(1);
        var cars = new[] { Add<RCCCarControllerV2>("Player"), Add<RCCCarControllerV2>("John") };
        // A first place on level 1 ends with every car handbraked, an interstitial logged and
        // level 1's three goal texts filled in.
        manager.GameOverMessage(true, 1);

        Assert.True(manager.GameOverdialog.activeSelf);
        Assert.Contains("AdMob: interstitial shown", log.ToString());
        Assert.False(manager.Controls.activeSelf);
        Assert.False(manager.rightcontrolmanager.activeSelf);
        Assert.True(Constants.Isgameover);
        Assert.All(cars, car => Assert.True(car.mobileHandbrake));
        Assert.Equal(new[] { "Postion == 1", "Position >= 3", "Mission Achived " }, manager.messages.Select(goal => goal.GetComponent<Text>().text));
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
        Assert.Equal(0, StarsShown(manager));
        // Each star appears between 0.25 and 0.35 s after the previous one, the first counted from
        // the game over.
        for (int shown = 1; shown <= 3; shown++)
        {
            Run(1, 0.25f);
            Assert.Equal(shown - 1, StarsShown(manager));
            Run(1, 0.1f);
            Assert.Equal(shown, StarsShown(manager));
        }
    }

    [Fact]
    public void ALowerResultOnAReplayKeepsTheStarsSavedBefore()
    {
        PlayerPrefs.SetInt("Stars0", 3);
        // The new result, worth no stars, does not replace the three already saved.
        Level(1).GameOverMessage(false, 4);

        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
    }

    /// <summary>
    /// The stars and message of each mission type, on success and on failure: the race rates the
    /// place, the chases the largest distance, the cargo runs the items left, and the ground race
    /// its time, with a touch of the ground capping it at two.
    /// </summary>
    [Theory]
    [InlineData(1, true, 1, 3, "You won the race !\nYour Position is :1")]
    [InlineData(1, true, 3, 2, "Mission Achived\nYour Position is :3")]
    [InlineData(1, true, 4, 1, "Mission Failed\nYour Position is :4")]
    [InlineData(1, false, 4, 0, "Mission Failed")]
    [InlineData(2, true, 26, 3, "You have Chased the Jeep\nYour MaxDistance is :26")]
    [InlineData(2, true, 36, 2, "Mission Achived\nYour MaxDistance is :36")]
    [InlineData(2, true, 37, 1, "You have been out run !\nYour MaxDistance is :37")]
    [InlineData(3, true, 3, 3, "You have transported the tennis balls ! \nYour tennis balls are3")]
    [InlineData(3, true, 1, 1, "Mission Achived\nYour tennis balls are1")]
    [InlineData(4, true, 3, 3, "You have transported the Boxes ! \nYour Boxes are3")]
    [InlineData(4, true, 2, 2, "Mission Achived\nYour Boxes are2")]
    [InlineData(5, true, 20, 3, "You have Chased the Truck\nYour MaxDistance is :20")]
    [InlineData(5, true, 30, 2, "Mission Achived\nYour MaxDistance is :30")]
    [InlineData(5, true, 40, 1, "You have been out run !\nYour MaxDistance is :40")]
    [InlineData(6, false, 47, 3, "Misson Completed\nYour time is :47")]
    [InlineData(6, false, 50, 2, "Mission Achived\nYour time is :50")]
    [InlineData(6, false, 51, 1, "Mission Failed\nYour time is :51")]
    [InlineData(6, true, 47, 2, "Misson Completed\nYour time is :47")]
    [InlineData(6, true, 48, 1, "Mission Achived\nYour time is :48")]
    public void StarsOfEachMissionType(int level, bool value, double score, int stars, string message)
    {
        var manager = Level(level);
        manager.GameOverMessage(value, score);
        // 1.75 s is time for all three stars; the count shown matches the count saved.
        Run(5, 0.35f);

        Assert.Equal(message, Message(manager));
        Assert.Equal(stars, PlayerPrefs.GetInt("Stars" + (level - 1)));
        Assert.Equal(stars, StarsShown(manager));
    }
}
