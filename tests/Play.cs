using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Types commands into the scenes that play/ builds, as a player does.
/// </summary>
public static class Play
{
    /// <summary>
    /// The scripts' static fields as a new run finds them.
    /// </summary>
    static (FieldInfo, object)[] first = typeof(Cameras).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsInitOnly).Select(field => (field, field.GetValue(null))).ToArray();

    /// <summary>
    /// Starts as a new run would: the scripts' static fields as they first were, and a fresh
    /// high-score file holding the given lines.
    /// </summary>
    public static string Start(string prefs = "")
    {
        foreach ((FieldInfo field, object value) in first)
        {
            field.SetValue(null, value);
        }
        PlayerPrefs.path = Path.GetTempFileName();
        File.WriteAllText(PlayerPrefs.path, prefs);
        return Game.Start();
    }

    public static string Type(params string[] commands)
    {
        return string.Concat(commands.Select(Game.Run));
    }

    /// <summary>
    /// Sets a threat's level in the menu with its + button.
    /// </summary>
    public static void Level(int threat, int level)
    {
        Type(Enumerable.Repeat("up " + threat, level).ToArray());
    }

    /// <summary>
    /// What the object at that path shows now, or null while it is out of view.
    /// </summary>
    public static string Shows(string path)
    {
        return Engine.View().GetValueOrDefault(path);
    }
}
