/*
 * Tests the jeep and truck chases: Chase builds a level with a player, a jeep on a two-point path
 * at z 40 and 80 and its distance labels, and marks the game started, and Place puts both on the z
 * axis and runs one frame so the jeep's script reads the gap, colours it, keeps the largest and
 * ends the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class ChaseTests : GameTest
{
    GangsterPath gangster;
    Transform player;

    GameManger Chase(int level)
    {
        var manager = Level(level);
        player = Make("Player").transform;
        gangster = Add<RCCCarControllerV2>("Jeep").gameObject.AddComponent<GangsterPath>();
        gangster.point = new[] { Make("A").transform, Make("B").transform };
        gangster.point[0].position = new Vector3(0, 0, 40);
        gangster.point[1].position = new Vector3(0, 0, 80);
        gangster.player = player;
        gangster.distance = Add<Text>("Distance");
        gangster.maxdistance = Add<Text>("Max distance");
        Constants.Isgamestarted = true;
        return manager;
    }

    void Place(float jeep, float follower)
    {
        gangster.transform.position = new Vector3(0, 0, jeep);
        player.position = new Vector3(0, 0, follower);
        Run(1);
    }

    [Fact]
    public void FollowingTheJeepToItsPathsEndSucceeds()
    {
        var manager = Chase(2);
        var jeep = gangster.GetComponent<RCCCarControllerV2>();

        // A gap of 10.5 shows as 10 and stays white, and the jeep drives at full motor input.
        Place(0, -10.5f);
        Assert.Equal("10", gangster.distance.text);
        Assert.Equal(Color.white, gangster.distance.color);
        Assert.Equal(1f, jeep.motorInput);
        Place(30, 2);
        Assert.Equal("28", gangster.distance.text);
        Assert.Equal(Color.red, gangster.distance.color);
        // The largest gap so far, 28, is kept while the current one drops to 10.
        Place(60, 50);
        Assert.Equal("10", gangster.distance.text);
        Assert.Equal("28", gangster.maxdistance.text);
        Assert.False(Constants.Isgameover);
        // A largest gap of 28 lies between level 2's limits of 26 and 36, so two stars are saved
        // under Stars1, the key being the level minus one.
        Place(70, 60);

        Assert.True(Constants.Isgameover);
        Assert.Equal("Mission Achived\nYour MaxDistance is :28", Message(manager));
        Assert.Equal(2, PlayerPrefs.GetInt("Stars1"));
    }

    [Fact]
    public void FallingMoreThan36BehindFails()
    {
        var manager = Chase(5);

        // On level 5 a gap of 36 is red but still in play; 37 ends the game as a failure with no
        // stars.
        Place(0, -28);
        Place(0, -36);
        Assert.Equal(Color.red, gangster.distance.color);
        Assert.False(Constants.Isgameover);
        Place(0, -37);

        Assert.True(Constants.Isgameover);
        Assert.Equal("You have been out run !\nYour MaxDistance is :37", Message(manager));
        Assert.Equal(0, PlayerPrefs.GetInt("Stars4"));
    }
}
