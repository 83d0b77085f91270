using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets what the engine and the game keep static, and keeps what is logged, before each test.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Constants.Isgameover = false;
        Constants.Isgamestarted = false;
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.quit = false;
        for (int level = 0; level < 8; level++)
            Host.Scene(level, () => { });
        Application.LoadLevel(2);
        Console.SetOut(log);
    }

    /// <summary>
    /// The scene of a level (numbered from 1) with its GameManger started, after the level
    /// selection has filled ScoreManager's tables.
    /// </summary>
    protected static GameManger Level(int level)
    {
        new ScoreManager().Init();
        Application.LoadLevel(level + 1);
        var manager = Scenes.Manager();
        Run(1);
        return manager;
    }

    protected static string Message(GameManger manager)
    {
        return manager.levelmessages.GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static int StarsShown(GameManger manager)
    {
        return manager.stars.Count(star => star.gameObject.activeSelf);
    }

    protected static void Run(int frames, float seconds = 0.1f)
    {
        for (int i = 0; i < frames; i++)
            Host.Frame(seconds);
    }
}
