using UnityEngine;
using Xunit;

public class LapRaceTests : GameTest
{
    [Fact]
    public void WinningTheRaceSavesThreeStars()
    {
        LapManager player = null;
        Transform[] points = null;
        Host.Scene(2, () =>
        {
            Manager();
            points = Waypoints(4);
            player = Car("Player", points, 2);
            Positions(player);
        });
        var selection = Selection();
        Run(1);
        selection.Load_selected(1);
        selection.Loadlevel();
        Run(2);
        for (int lap = 0; lap < 2; lap++)
            foreach (var point in points)
                Drive(player, point);
        Run(10);

        Assert.Equal("You won the race !\nYour Position is :1", message.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
        Assert.All(stars, star => Assert.True(star.gameObject.activeSelf));
    }
}
