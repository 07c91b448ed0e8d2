using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scene on a new prefs file and drives it as a player does.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    public void Dispose() => File.Delete(prefs);

    protected void FirstStart() => Program.Start(prefs);

    /// <summary>Quits, lets the setup change the saved prefs, and starts again.</summary>
    protected void Restart(Action setup = null)
    {
        Program.Quit();
        setup?.Invoke();
        PlayerPrefs.Save();
        Program.Start(prefs);
        Wait(0.1f);
    }

    /// <summary>A game past its first start and its tutorial, with the setup's prefs.</summary>
    protected void Play(Action setup = null)
    {
        FirstStart();
        Restart(() =>
        {
            PlayerPrefs.SetInt("isTutorial", 1);
            setup?.Invoke();
        });
    }

    protected static void Money(double score) => PlayerPrefs.SetString("ScoreD", score.ToString());

    protected static void Wait(float seconds) => Program.Wait(seconds);

    /// <summary>Runs frames until the condition holds, for at most the seconds given.</summary>
    protected static void WaitUntil(Func<bool> condition, float seconds)
    {
        for (float t = 0f; !condition(); t += Time.deltaTime)
        {
            Assert.True(t < seconds, "timed out");
            Engine.Frame();
        }
    }

    protected static void Click(string name) => Assert.Null(Program.Click(name));

    /// <summary>Waits for the level bar to fill, then clicks the level-up button.</summary>
    protected static void LevelUp()
    {
        Slider level = GameObject.Find("levelSlider").GetComponent<Slider>();
        WaitUntil(() => level.value == level.maxValue, 5f);
        Click("levelUp");
    }

    protected static void Tap(string name) => Assert.Null(Program.Tap(name));

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

    protected static double Score => LifeBar.instance.getScore;

    protected static dataAssigner Data => dataAssigner.instance;
}
