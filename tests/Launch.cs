using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first launch: no prefs file, the statics as a new process has them, and
/// the example's menu scene loaded and started.
/// </summary>
public abstract class Launch
{
    protected Launch()
    {
        File.Delete("PlayerPrefs.txt");
        MenuUserInterface.CarSelected = 1;
        GameDesign.isnext = false;
        GameDesign.isCheckPointCollected = false;
        Player.Launch();
    }

    protected static MenuUserInterface Menu => UnityEngine.Object.FindObjectOfType<MenuUserInterface>();
    protected static GameDesign Design => UnityEngine.Object.FindObjectOfType<GameDesign>();

    /// <summary>
    /// Types the commands into the example and returns what it printed.
    /// </summary>
    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands) Player.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
