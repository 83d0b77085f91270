using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the game's scenes, wired as the scripts' public fields ask, in place of the
/// scene files.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static AudioClip Click()
    {
        return (AudioClip)Resources.Load("sounds/ButtonClick", typeof(AudioClip));
    }

    /// <summary>
    /// Scene 0: the main menu on "Main Camera", with its exit dialog and image, and the back key's
    /// StartApp object.
    /// </summary>
    public static MainMenuScene MainMenu()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        var menu = camera.AddComponent<MainMenuScene>();
        menu.click = Click();
        menu.ExitDialoge = Make("Exit dialog", null, false);
        menu.spriterenderer = Add<Image>("Splash");
        Add<StartAppBackPlugin>("StartApp");
        return menu;
    }

    /// <summary>
    /// Scene 1: six level buttons with three hidden stars each, the objective and loading panels,
    /// the goal texts, the objective text and the loading bar.
    /// </summary>
    public static LevelSelection LevelSelection()
    {
        var selection = Add<LevelSelection>("Level selection");
        selection.gameObject.AddComponent<AudioSource>();
        selection.click = Click();
        selection.button = Enumerable.Range(1, 6).Select(level => Make("Level " + level).transform).ToArray();
        foreach (var button in selection.button)
            for (int star = 0; star < 3; star++)
                Make("Star", button, false);
        selection.Objective = Make("Objective panel", null, false).transform;
        selection.loading = Make("Loading panel", null, false).transform;
        selection.messages = new[] { Add<Text>("Goal 1", selection.Objective), Add<Text>("Goal 2", selection.Objective), Add<Text>("Goal 3", selection.Objective) };
        selection.objective = Add<Text>("Objective", selection.Objective);
        selection.loadingbar = Add<Slider>("Loading bar", selection.loading);
        return selection;
    }

    /// <summary>
    /// A level's "Main Camera" with GameManger, its controls, dialogs, level message, goal texts and
    /// hidden stars.
    /// </summary>
    public static GameManger Manager()
    {
        var camera = Make("Main Camera");
        camera.AddComponent<AudioSource>();
        var manager = camera.AddComponent<GameManger>();
        manager.Controls = Make("Controls");
        manager.rightcontrolmanager = Make("Right controls");
        manager.pauseDialog = Make("Pause dialog", null, false);
        manager.GameOverdialog = Make("Game over dialog", null, false);
        var dialog = manager.GameOverdialog.transform;
        manager.levelmessages = Add<Text>("Level message", dialog).gameObject;
        manager.messages = new[] { Add<Text>("Goal 1", dialog).transform, Add<Text>("Goal 2", dialog).transform, Add<Text>("Goal 3", dialog).transform };
        manager.stars = Enumerable.Range(1, 3).Select(star => Make("Star " + star, dialog, false).transform).ToArray();
        return manager;
    }

    /// <summary>
    /// Lap waypoints named "1" to count, 40 apart, each with a collider and a marker child; the first
    /// marker shows.
    /// </summary>
    public static Transform[] Waypoints(int count)
    {
        return Enumerable.Range(1, count).Select(i =>
        {
            var point = Add<Collider>(i.ToString()).transform;
            point.position = new Vector3(0, 0, 40 * i);
            Make("Marker", point, i == 1);
            return point;
        }).ToArray();
    }

    /// <summary>
    /// A lap racer: the player's car drives by the buttons, a rival by AutoSteerManager.
    /// </summary>
    public static LapManager Car(string tag, Transform[] waypoints, int laps)
    {
        var car = Make(tag);
        car.tag = tag;
        car.AddComponent<RCCCarControllerV2>();
        car.AddComponent<Rigidbody>();
        var lapManager = car.AddComponent<LapManager>();
        lapManager.TotalLaps = laps;
        lapManager.TotalWaypoints = waypoints;
        if (tag == "Player")
        {
            car.AddComponent<VehicleStandardInput>();
            lapManager.LapsNumber = Add<Text>("Laps");
        }
        else
            car.AddComponent<AutoSteerManager>().point = waypoints;
        car.AddComponent<AudioSource>();
        return lapManager;
    }

    public static PositionManager Positions(params LapManager[] cars)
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
    /// Scene 2, level 1: the lap race of the player against John, two laps over four waypoints.
    /// Returns the player's car.
    /// </summary>
    public static LapManager LapRace()
    {
        Manager();
        var waypoints = Waypoints(4);
        var player = Car("Player", waypoints, 2);
        Positions(player, Car("John", waypoints, 2));
        return player;
    }

    /// <summary>
    /// Puts the car on the waypoint and lets its trigger fire.
    /// </summary>
    public static void Reach(Component car, Transform waypoint)
    {
        car.transform.position = waypoint.position;
        car.gameObject.SendMessage("OnTriggerEnter", waypoint.GetComponent<Collider>());
    }
}
