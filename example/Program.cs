// The example host: plays the part of Unity's player for the game's scene. It loads the prefs,
// builds the scene, then runs frames and takes typed commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static bool paused;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "prefs.json");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            foreach (string output in Run(line)) Console.WriteLine(output);
        }
        Quit();
    }

    /// <summary>Starts the game on a device set to en-US, with the prefs of that file, and runs its first frame.</summary>
    public static void Start(string prefsFile)
    {
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
        PlayerPrefs.Load(prefsFile);
        Scene.Build();
        Engine.Frame();
    }

    /// <summary>The app goes to the background and is closed; Unity saves the prefs then.</summary>
    public static void Quit()
    {
        Engine.Pause(true);
        PlayerPrefs.Save();
    }

    public static IEnumerable<string> Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (command)
        {
            case "": return new string[0];
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) break;
                Wait(seconds);
                return new string[0];
            case "click": return Lines(Click(argument));
            case "tap": return Lines(Tap(argument));
            case "show": return Show();
            case "pause":
            case "resume":
                paused = command == "pause";
                Engine.Pause(paused);
                return new string[0];
        }
        return new[] { "unknown command: " + line.Trim() };
    }

    static string[] Lines(string output) => output == null ? new string[0] : new[] { output };

    /// <summary>Runs the frames of that time; in the background none run.</summary>
    public static void Wait(float seconds)
    {
        if (paused) return;
        int frames = Mathf.RoundToInt(seconds / Time.deltaTime);
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>
    /// Clicks the button of that name, as a finger does: an inactive, non-interactable or covered button takes no click.
    /// The click lands inside a frame, which runs on to its LateUpdate.
    /// </summary>
    public static string Click(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null) return "no button on screen: " + name;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject cover = go.transform.GetChild(i).gameObject;
            if (cover.activeSelf && cover.GetComponent<Button>() != null) return name + " is covered by " + cover.name;
        }
        if (!button.interactable) return name + " is not interactable";
        button.onClick.Invoke();
        Engine.Frame();
        return null;
    }

    /// <summary>Taps the world object of that name.</summary>
    public static string Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null || go.GetComponent<Collider2D>() == null && go.GetComponent<Collider>() == null) return "nothing to tap: " + name;
        go.SendMessage("OnMouseDown");
        return null;
    }

    /// <summary>The texts on screen, the fill of the filled images and the open panels.</summary>
    public static List<string> Show()
    {
        List<string> lines = new List<string>();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) lines.Add(text.gameObject.name + ": " + text.text.Replace("\n", " "));
        foreach (TextMeshPro text in UnityEngine.Object.FindObjectsOfType<TextMeshPro>()) lines.Add(text.gameObject.name + ": " + text.text);
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
            if (image.type == Image.Type.Filled) lines.Add(image.gameObject.name + ": " + image.fillAmount.ToString("0.00"));
        List<string> open = new List<string>();
        foreach (GameObject panel in Scene.panels)
            if (panel.activeInHierarchy) open.Add(panel.name);
        lines.Add("open: " + string.Join(", ", open));
        return lines;
    }
}
