/*
 * Tests the lap race: Waypoints and Car build a track and cars holding lap managers, Reach sends a
 * car into a waypoint, and Positions fills the place labels; the tests check the order waypoints
 * count in, lap counting, ranking, the rivals' driving, and a full race from the level selection
 * to its stars.
 */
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
        // Scene 2 builds the race and scene 1 the level selection, so choosing level 1 and loading
        // reaches the race the same way as in play.
        Host.Scene(2, () => player = LapRace());
        Host.Scene(1, () => selection = LevelSelection());
        Application.LoadLevel(1);
        Run(1);
        selection.Load_selected(1);
        selection.Loadlevel();
        Run(2);
        // Two laps through every waypoint finish the race in first place; the 20 frames give the
        // stars time to show.
        for (int lap = 0; lap < 2; lap++)
            foreach (var point in player.TotalWaypoints)
            {
                Reach(player, point);
                Run(1);
            }
        Run(20);

        var manager = GameObject.Find("Main Camera").GetComponent<GameManger>();
        Assert.Equal("You won the race !\nYour Position is :1", manager.levelmessages.GetComponent<Text>().text);
        Assert.Equal(3, PlayerPrefs.GetInt("Stars0"));
        Assert.All(manager.stars, star => Assert.True(star.gameObject.activeSelf));
    }

    [Fact]
    public void WaypointsCountOnlyInOrderLightTheNextMarkerAndCountLaps()
    {
        var points = Waypoints(3);
        var player = Car("Player", points, 2);
        Run(1);

        // A waypoint reached out of order does not count, and reaching the current one twice
        // counts once.
        Reach(player, points[1]);
        Assert.Equal(0, player.CurrentWaypointnumber);
        Reach(player, points[0]);
        Reach(player, points[0]);
        Assert.Equal(1, player.CurrentWaypointnumber);
        Assert.False(points[0].GetChild(0).gameObject.activeSelf);
        Assert.True(points[1].GetChild(0).gameObject.activeSelf);
        // Passing the last waypoint starts lap 2 of 2 and lights the first marker again, but the
        // race is not yet completed.
        Reach(player, points[1]);
        Reach(player, points[2]);
        Run(1);
        Assert.Equal(2, player.CurrentLap);
        Assert.Equal("2 / 2", player.LapsNumber.text);
        Assert.True(points[0].GetChild(0).gameObject.activeSelf);
        Assert.False(points[2].GetChild(0).gameObject.activeSelf);
        Assert.False(player.iscompleted);
    }

    [Fact]
    public void PlacesOfThePlayerAndTheRivalsShow()
    {
        var points = Waypoints(4);
        var player = Car("Player", points, 2);
        var john = Car("John", points, 2);
        var steve = Car("Steve", points, 2);
        var jack = Car("Jack", points, 2);
        var positions = Positions(player, john, steve, jack);
        // Jack passes three waypoints, the player two, John one and Steve none, so they place 1 to
        // 4; the player's place is also saved under Position.
        for (int i = 0; i < 3; i++)
            Reach(jack, points[i]);
        Reach(player, points[0]);
        Reach(player, points[1]);
        Reach(john, points[0]);
        Run(1);

        Assert.Equal("2th", positions.player_text.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Position"));
        Assert.Equal("John :3th", positions.john_text.text);
        Assert.Equal("Steve :4th", positions.steve_text.text);
        Assert.Equal("Jack :1th", positions.jack_Text.text);
    }

    /// <summary>
    /// The player's place against one rival: a later lap, then a later waypoint, then the nearer
    /// one to the same waypoint goes ahead, a tie counts the rival ahead, and a finished rival is
    /// always ahead.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 0f, 2, 0, 0f, false, 2)]
    [InlineData(2, 0, 0f, 1, 3, 35f, false, 1)]
    [InlineData(1, 1, 0f, 1, 2, 0f, false, 2)]
    [InlineData(1, 2, 0f, 1, 1, 75f, false, 1)]
    [InlineData(1, 1, 75f, 1, 1, 0f, false, 1)]
    [InlineData(1, 1, 0f, 1, 1, 75f, false, 2)]
    [InlineData(1, 1, 0f, 1, 1, 0f, false, 2)]
    [InlineData(2, 3, 150f, 1, 0, 0f, true, 2)]
    public void RankingOrdersByLapThenWaypointThenDistance(int lap, int waypoint, float z, int rivalLap, int rivalWaypoint, float rivalZ, bool rivalDone, int place)
    {
        var points = Waypoints(4);
        var player = Car("Player", points, 2);
        var john = Car("John", points, 2);
        (player.CurrentLap, player.CurrentWaypointnumber) = (lap, waypoint);
        (john.CurrentLap, john.CurrentWaypointnumber, john.iscompleted) = (rivalLap, rivalWaypoint, rivalDone);
        player.transform.position = new Vector3(0, 0, z);
        john.transform.position = new Vector3(0, 0, rivalZ);

        Assert.Equal(place, player.CompareDistanceToOthers(new[] { player, john }));
    }

    [Fact]
    public void RivalSteersToItsWaypointBacksUpWhenStalledAndStopsWhenDone()
    {
        var points = Waypoints(2);
        points[0].position = new Vector3(30, 0, 40);
        var john = Car("John", points, 1);
        var rival = john.GetComponent<RCCCarControllerV2>();
        Constants.Isgamestarted = true;
        Run(1);
        // John heads for (30, 0, 40) from the origin: 0.6 is 30 / 50, and it drives forward.
        Assert.Equal(0.6f, rival.steerInput, 4);
        Assert.True(rival.motorInput > 0);

        // Left standing still for 1.6 s, the rival backs up with the steering reversed and no
        // handbrake.
        Run(16);
        Assert.True(rival.motorInput < 0);
        Assert.Equal(-0.6f, rival.steerInput, 4);
        Assert.False(rival.mobileHandbrake);
        // Passing both waypoints finishes its single lap, and the next frame handbrakes it.
        Reach(john, points[0]);
        Reach(john, points[1]);
        Run(1);
        Assert.True(john.iscompleted);
        Assert.True(rival.mobileHandbrake);
    }
}
