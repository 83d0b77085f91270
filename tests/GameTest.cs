using System;
using System.IO;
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
        for (int level = 0; level < 8; level++)
            Host.Scene(level, () => { });
        Application.LoadLevel(2);
        Console.SetOut(log);
    }

    protected static void Run(int frames, float seconds = 0.1f)
    {
        for (int i = 0; i < frames; i++)
            Host.Frame(seconds);
    }
}
