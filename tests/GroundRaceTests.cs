/*
 * Tests the ground-race mission: Track builds level 6 with a ground box a given depth below the
 * player, a wheel, two checkpoints at z 50 and 100 with the second hidden, and the timer and touch
 * labels, and Reach sends the trigger event for one checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class GroundRaceTests : GameTest
{
    FreeTrack track;

    GameManger Track(float groundDepth, string groundTag)
    {
        var manager = Level(6);
        var ground = Add<Collider>("Ground");
        ground.gameObject.tag = groundTag;
        ground.size = new Vector3(100, 1, 100);
        ground.transform.position = new Vector3(0, -groundDepth, 0);
        track = Add<FreeTrack>("Player");
        track.gameObject.AddComponent<AudioSource>();
        Add<WheelCollider>("Wheel", track.transform);
        track.points = new[] { Add<Collider>("Checkpoint 1").transform, Add<Collider>("Checkpoint 2").transform };
        track.points[0].position = new Vector3(0, 0, 50);
        track.points[1].position = new Vector3(0, 0, 100);
        track.points[1].gameObject.SetActive(false);
        track.groundtouch = Add<Text>("Ground touch");
        track.timer = Add<Text>("Timer");
        Run(1);
        return manager;
    }

    void Reach(int checkpoint)
    {
        track.gameObject.SendMessage("OnTriggerEnter", track.points[checkpoint].GetComponent<Collider>());
    }

    [Fact]
    public void CheckpointsInOrderEndTheRunRatedByTimeAndTouch()
    {
        // Before the game starts the timer stays empty; ten 0.1 s frames after the start it reads
        // 1 second, and ground 5 below turns the touch label red.
        var manager = Track(5, "Ground");
        Run(5);
        Assert.Equal("", track.timer.text);

        Constants.Isgamestarted = true;
        Run(10);
        Assert.Equal("1  Sec", track.timer.text);
        Assert.Equal(Color.red, track.groundtouch.color);
        // A hidden checkpoint reached out of order stays hidden; the first one hides itself, shows
        // the next and plays the coin sound.
        Reach(1);
        Assert.False(track.points[1].gameObject.activeSelf);
        Reach(0);
        Assert.False(track.points[0].gameObject.activeSelf);
        Assert.True(track.points[1].gameObject.activeSelf);
        Assert.Contains("PlayOneShot CoinGrab", log.ToString());
        // The last checkpoint ends the run at 1 s, which would earn three stars but for the ground
        // touch, which caps it at two.
        Reach(1);

        Assert.Equal("Misson Completed\nYour time is :1", Message(manager));
        Assert.Equal(2, PlayerPrefs.GetInt("Stars5"));
    }

    [Theory]
    [InlineData(5f, "Ground", "Yes")]
    [InlineData(15f, "Ground", "")]
    [InlineData(5f, "Untagged", "")]
    public void AWheelRayMarksTheTouchOnlyOnGroundWithinTenUnits(float depth, string tag, string touch)
    {
        Track(depth, tag);
        Constants.Isgamestarted = true;
        Run(1);

        Assert.Equal(touch, track.groundtouch.text);
    }
}
