using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the Unity stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, builds its scenes through the example's builders and
// drives them with the example's typed commands; the console is captured.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        Advertisement.ready = false;
        Scenes.Register();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Scenes.SheetUrl = Path.Combine(AppContext.BaseDirectory, "ads.tsv");
    }

    protected string Log => log.ToString();
    protected int Count(string line) => Log.Split(line).Length - 1;

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    // The start: the loading scene reads the sheet and loads the menu by itself.
    protected static void Launch()
    {
        SceneManager.LoadScene("loading");
        Run("wait 1");
    }

    protected static void Fight(int mode) => Run("UIController ShowScene " + mode, "LoadFight LoadFightScene", "wait 0.3");

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static bool Active(string name) => GameObject.Find(name) != null;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static Renderer Renderer(string name) => GameObject.Find(name).GetComponent<Renderer>();
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
