using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LapRaceTests : GameTest
{
    [Fact]
    public void WinningTheRaceSavesThreeStars()
    {
        LevelSelection selection = null;
        LapManager player = null;
        Host.Scene(2, () => player = LapRace());
        Host.Scene(1, () => selection = LevelSelection());
        Application.LoadLevel(1);
        Run(1);
        selection.Load_selected(1);
        selection.Loadlevel();
        Run(2);
        for (int lap = 0; lap < 2; lap++)
            foreach (var point in player.TotalWaypoints)
            {
                Reach(player, point);
                Run(1);
            }
        Run(10);

        var manager = GameObject.Find("Main Camera").GetComponent<GameManger>();
        Assert.Equal("You won the race !\nYour Position is :1", manager.levelmessages.GetComponent<Text>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
        Assert.All(manager.stars, star => Assert.True(star.gameObject.activeSelf));
    }
}
