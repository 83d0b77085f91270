using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets what the engine keeps static and builds objects as the game's scenes hold them.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();
    protected GameManger manager;
    protected Text message;
    protected Transform[] stars;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Constants.Isgameover = false;
        Constants.Isgamestarted = false;
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        for (int level = 0; level < 8; level++)
            Host.Scene(level, () => { });
        Application.LoadLevel(2);
        Console.SetOut(log);
    }

    protected static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    protected static void Run(int frames, float seconds = 0.1f)
    {
        for (int i = 0; i < frames; i++)
            Host.Frame(seconds);
    }

    /// <summary>
    /// The level selection scene: six level buttons with three hidden stars each.
    /// </summary>
    protected static LevelSelection Selection()
    {
        Application.LoadLevel(1);
        var selection = Add<LevelSelection>("LevelSelection");
        selection.gameObject.AddComponent<AudioSource>();
        selection.button = Enumerable.Range(1, 6).Select(level => Make("Level " + level).transform).ToArray();
        foreach (var button in selection.button)
            for (int star = 0; star < 3; star++)
                Make("Star", button, false);
        selection.Objective = Make("Objective", null, false).transform;
        selection.loading = Make("Loading", null, false).transform;
        selection.messages = new[] { Add<Text>("Goal 1"), Add<Text>("Goal 2"), Add<Text>("Goal 3") };
        selection.objective = Add<Text>("Objective text");
        selection.loadingbar = Add<Slider>("Loading bar");
        return selection;
    }

    /// <summary>
    /// A level's "Main Camera" with GameManger, its controls, dialogs, goal texts and hidden stars.
    /// </summary>
    protected GameManger Manager()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        manager = camera.AddComponent<GameManger>();
        manager.Controls = Make("Controls");
        manager.rightcontrolmanager = Make("Right controls");
        manager.GameOverdialog = Make("Game over", null, false);
        manager.pauseDialog = Make("Pause", null, false);
        message = Add<Text>("Level message");
        manager.levelmessages = message.gameObject;
        manager.messages = new[] { Add<Text>("Goal 1").transform, Add<Text>("Goal 2").transform, Add<Text>("Goal 3").transform };
        stars = new[] { Make("Star 1", null, false).transform, Make("Star 2", null, false).transform, Make("Star 3", null, false).transform };
        manager.stars = stars;
        return manager;
    }

    /// <summary>
    /// Lap waypoints named "1" to count, 40 apart, each with a collider and a marker child.
    /// </summary>
    protected static Transform[] Waypoints(int count)
    {
        return Enumerable.Range(1, count).Select(i =>
        {
            var point = Add<Collider>(i.ToString()).transform;
            point.position = new Vector3(0, 0, 40 * i);
            Make("Marker", point, i == 1);
            return point;
        }).ToArray();
    }

    protected static LapManager Car(string tag, Transform[] waypoints, int laps)
    {
        var car = Make(tag + " car");
        car.tag = tag;
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        var lapManager = car.AddComponent<LapManager>();
        lapManager.TotalLaps = laps;
        lapManager.TotalWaypoints = waypoints;
        return lapManager;
    }

    protected static PositionManager Positions(params LapManager[] cars)
    {
        var positions = Add<PositionManager>("Positions");
        positions.allCars = cars;
        positions.player_text = Add<Text>("Player place");
        positions.john_text = Add<Text>("John place");
        positions.steve_text = Add<Text>("Steve place");
        positions.jack_Text = Add<Text>("Jack place");
        return positions;
    }

    /// <summary>
    /// Puts the car on the waypoint and lets its trigger fire, then runs a frame.
    /// </summary>
    protected static void Drive(Component car, Transform waypoint)
    {
        car.transform.position = waypoint.position;
        car.gameObject.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
        Run(1);
    }
}
