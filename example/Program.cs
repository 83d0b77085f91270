using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part on an Android phone: the main menu, level 1 chosen in the level
/// selection, its lap race driven to the finish, and back to the level selection. Prints each
/// button pressed, the texts on screen as they change, and what the stand-ins log.
/// </summary>
static class Program
{
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
    static MainMenuScene menu;
    static LevelSelection selection;
    static LapManager player;

    static void Main()
    {
        Application.platform = RuntimePlatform.Android;
        Host.Scene(0, () => menu = Scenes.MainMenu());
        Host.Scene(1, () => selection = Scenes.LevelSelection());
        Host.Scene(2, () => player = Scenes.LapRace());

        Press("Start", () => Application.LoadLevel(0), 3);
        Press("Play", menu.Playbutton);
        Press("Level 1", () => selection.Load_selected(1));
        Press("Go", selection.Go);
        Press("Load", selection.Loadlevel, 2);
        Press("Race", player.GetComponent<VehicleStandardInput>().Racepressed);
        for (int lap = 1; lap <= player.TotalLaps; lap++)
            foreach (var waypoint in player.TotalWaypoints)
                Press("Reach waypoint " + waypoint.name, () => Scenes.Reach(player, waypoint));
        Frames(10);
        var manager = GameObject.Find("Main Camera").GetComponent<GameManger>();
        Console.WriteLine("Stars shown: " + manager.stars.Count(star => star.gameObject.activeSelf));
        Press("Main menu", manager.Main_menuClick);
        Press("Play", menu.Playbutton);
        Console.WriteLine("Stars lit on level 1: " + Enumerable.Range(0, 3).Count(star => selection.button[0].GetChild(star).gameObject.activeSelf));
    }

    static void Press(string button, Action press, int frames = 1)
    {
        Console.WriteLine("> " + button);
        press();
        Frames(frames);
    }

    /// <summary>
    /// Runs frames of a tenth of a second, then prints each text on screen that changed.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(0.1f);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
            if (!shown.TryGetValue(text, out var before) || before != text.text)
            {
                shown[text] = text.text;
                Console.WriteLine("  [" + text.name + "] " + text.text.Replace("\n", " / "));
            }
    }
}
