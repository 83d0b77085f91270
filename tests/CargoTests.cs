/*
 * Tests the cargo levels' outcomes: Cargo builds a level with a Parking trigger at x = 10 and a
 * tagged Player holding three balls and three detectors, and each test fires OnCollisionEnter and
 * OnTriggerEnter through SendMessage, then checks the ball count, the game-over message and the
 * stars saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class CargoTests : GameTest
{
    LuguageManager cargo;
    Transform parking;

    GameManger Cargo(int level)
    {
        var manager = Level(level);
        parking = Add<Collider>("Parking").transform;
        parking.gameObject.tag = "Parking";
        parking.position = new Vector3(10, 0, 0);
        cargo = Add<LuguageManager>("Player");
        cargo.gameObject.tag = "Player";
        cargo.parkingpos = parking;
        cargo.arrow = Make("Arrow").AddComponent<RectTransform>();
        cargo.detecter = new[] { Add<Collisiondetecter>("Detector 1", cargo.transform), Add<Collisiondetecter>("Detector 2", cargo.transform), Add<Collisiondetecter>("Detector 3", cargo.transform) };
        cargo.totalballs = 3;
        cargo.tennisballs = Add<Text>("Balls");
        Run(1);
        return manager;
    }

    static void Hit(Collisiondetecter detector, string tag)
    {
        // A fresh object per hit, since the tag of the thing hit decides whether a detector counts
        // it.
        var obstacle = Make("Obstacle");
        obstacle.tag = tag;
        detector.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });
    }

    [Fact]
    public void ReachingParkingSucceedsRatedByTheBallsLeft()
    {
        var manager = Cargo(3);
        // The parking lies straight along +x from the player at the origin, so the arrow is
        // expected at -90 degrees.
        Assert.Equal(-90f, cargo.arrow.localEulerAngles.z, 3);

        Hit(cargo.detecter[0], "Untagged");
        Run(1);
        Assert.Equal("2 / 3", cargo.tennisballs.text);
        cargo.gameObject.SendMessage("OnTriggerEnter", parking.GetComponent<Collider>());

        Assert.True(Constants.Isgameover);
        Assert.Equal("Mission Achived\nYour tennis balls are2", Message(manager));
        // Level 3 with two balls left is expected to store 2 under Stars2, one key below the level
        // number.
        Assert.Equal(2, PlayerPrefs.GetInt("Stars2"));
    }

    [Theory]
    [InlineData("Player", 3)]
    [InlineData("Ball", 3)]
    [InlineData("Untagged", 2)]
    public void ADetectorLosesOneItemOnItsFirstHitByAnythingButThePlayerOrABall(string tag, int left)
    {
        Cargo(3);

        // Hitting the same detector twice checks that only its first counting hit takes a ball
        // away.
        Hit(cargo.detecter[0], tag);
        Hit(cargo.detecter[0], tag);
        Assert.Equal(left, cargo.totalballs);
        Hit(cargo.detecter[0], "Untagged");
        Assert.Equal(2, cargo.totalballs);
    }

    [Fact]
    public void LosingEveryBoxFails()
    {
        var manager = Cargo(4);

        foreach (var detector in cargo.detecter)
            Hit(detector, "Untagged");
        Run(1);

        Assert.True(Constants.Isgameover);
        Assert.Equal("All Boxes have fallen\nYour boxes are :0", Message(manager));
        Assert.Equal(0, PlayerPrefs.GetInt("Stars3"));
    }
}
