using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, as a new process would, and plays typed commands.</summary>
static class Play
{
    static StringWriter output = new StringWriter();

    public static void Start(bool keepProgress = false)
    {
        if (!keepProgress) PlayerPrefs.DeleteAll();
        Globals.isGameStarted = Globals.isGameOver = Globals.isSantaModeOn = false;
        Globals.LastUnlockContent = string.Empty;
        Engine.quit = false;
        Advertisement.hasAd = InterstitialAd.hasAd = true;
        Console.SetOut(output = new StringWriter());
        Scenes.Register();
        Engine.Load("Splash");
    }

    /// <summary>What the commands printed.</summary>
    public static string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands)
            Commands.Run(command);
        return output.ToString().Substring(from);
    }

    public static void Menu(bool keepProgress = false)
    {
        Start(keepProgress);
        Do("wait 8");
    }

    public static void Round()
    {
        Menu();
        Do("click Play", "wait 2.4");
    }

    /// <summary>Clears the current hurdle that many times, then dies on the next one; the menu is back after it.</summary>
    public static string GameOver(int score)
    {
        return Do("click Play", "wait 2.4") + Do(Enumerable.Repeat(new[] { "hit space", "wait 0.1" }, score).SelectMany(c => c)
            .Concat(new[] { "hit hurdle", "wait 2.2" }).ToArray());
    }

    public static GameObject Get(string name)
    {
        return Commands.Named(name);
    }

    public static T Get<T>(string name)
    {
        return Get(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return Get(name).activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static GameObject ShownGem()
    {
        return Commands.Active("Gem");
    }
}
