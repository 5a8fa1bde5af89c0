// The start: registers the three scenes with the engine stand-in, loads the menu, then reads commands
// from standard input, one a line; each taps a button of the scene in view, a frame passes, and what
// changed on screen is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Game
{
    static Dictionary<string, string> seen = new Dictionary<string, string>();
    static int seenScene = -1;

    public static void Main()
    {
        Console.Write(Start());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Registers the scenes and loads the menu; returns what the screen shows.
    /// </summary>
    public static string Start()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Night;
        Engine.scenes[2] = SixAM;
        seenScene = -1;
        SceneManager.LoadScene(0);
        Engine.Frame();
        return Look();
    }

    /// <summary>
    /// One command: the button's own call and a frame, or S seconds for "wait S". A command with no
    /// button in view gets a one-line answer and changes nothing.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = string.Join(" ", words.Take(1));
        float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        int n = (int)value;
        bool inMenu = Engine.scene == 0;
        bool inNight = Engine.scene == 1;
        switch (command)
        {
            case "wait":
                Engine.Wait(value);
                return Look();
            case "up" when inMenu:
            case "down" when inMenu:
                menu.Decrease(command == "down");
                menu.SetAI(n);
                break;
            case "all" when inMenu:
                menu.SetAll(n);
                break;
            case "effects" when inMenu:
                menu.OnVisualEffects();
                break;
            case "go" when inMenu:
                menu.Go();
                break;
            case "tablet" when inNight && cameras.TabletButton.activeInHierarchy:
                cameras.tabletVisibility();
                break;
            case "cam" when inNight && cameras.tablet.activeInHierarchy && n >= 0 && n < cameras.cameras.Length:
                cameras.ChangeCameras(n);
                break;
            case "audio" when inNight && cameras.PlayAudio.activeInHierarchy:
                // Wolf first: AudioPlayed acts only while no lure is playing yet.
                wolf.AudioPlayed();
                cameras.OnAudioPlay();
                break;
            case "heater" when inNight && cameras.Heater.activeInHierarchy:
                cameras.OnHeater();
                break;
            case "generator" when inNight && cameras.PowerGenerator.activeInHierarchy:
                cameras.OnPowerGenerator();
                break;
            case "off" when inNight && cameras.EverythingOff.activeInHierarchy:
                cameras.OnOff();
                break;
            case "musicbox" when inNight && cameras.ChargeMusicBox.activeInHierarchy:
                cameras.OnMusicBox();
                break;
            case "flashlight" when inNight && cameras.Flashlight.activeInHierarchy && words[^1] == "on":
                cameras.OnFlashlight();
                break;
            case "flashlight" when inNight && cameras.Flashlight.activeInHierarchy && words[^1] == "off":
                cameras.OffFlashlight();
                break;
            case "left" when inNight:
                left.gameObject.SendMessage("OnMouseDown");
                break;
            case "right" when inNight:
                right.gameObject.SendMessage("OnMouseDown");
                break;
            case "door" when inNight:
                frontDoor.SetActive(!frontDoor.activeSelf);
                break;
            case "reset" when inNight && cameras.tablet.activeInHierarchy:
                ventilation.Reset();
                break;
            case "look" when inNight:
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(value, 0) } };
                break;
            default:
                return "no button for \"" + line.Trim() + "\" in view\n";
        }
        Engine.Frame();
        return Look();
    }

    /// <summary>
    /// What changed on screen since the last look: the scene when it changes, each object shown or
    /// changed with what it shows, each object hidden, and each sound or animation played.
    /// </summary>
    static string Look()
    {
        StringBuilder changes = new StringBuilder();
        if (Engine.scene != seenScene)
        {
            // A scene loads at the end of a frame; the screen shows it after its first frame.
            Engine.Frame();
            seenScene = Engine.scene;
            seen = new Dictionary<string, string>();
            changes.AppendLine("scene " + seenScene);
        }
        Dictionary<string, string> view = Engine.View();
        foreach (var (path, shows) in view.Where(shown => !seen.TryGetValue(shown.Key, out string old) || old != shown.Value))
        {
            changes.AppendLine(shows == "" ? path + " shown" : path + ": " + shows);
        }
        foreach (string path in seen.Keys.Where(path => !view.ContainsKey(path)))
        {
            changes.AppendLine(path + " hidden");
        }
        foreach (string sound in Engine.played.Distinct())
        {
            changes.AppendLine("played " + sound);
        }
        Engine.played.Clear();
        seen = view;
        return changes.ToString();
    }
}
