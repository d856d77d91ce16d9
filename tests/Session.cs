using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as the example starts it, in a fresh state, fed input lines as a user would.
/// </summary>
class Session
{
    readonly StringWriter output = new StringWriter();
    readonly Host host;
    int number;

    public Session(int level = 1, int width = 800, int height = 480)
    {
        // A new process starts with every static of the game at its default.
        foreach (var field in typeof(Crack).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsInitOnly && !field.IsLiteral && !field.FieldType.ContainsGenericParameters)
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Screen.width = width;
        Screen.height = height;
        Menu1.levelgo = level;
        host = new Host(output);
    }

    public Session Do(string lines)
    {
        foreach (var line in lines.Split('\n')) host.Line(line, ++number);
        return this;
    }

    public string Output => output.ToString();

    public GameObject this[string name] => host.Level[name];

    public T Get<T>(string name) where T : Component => (T)host.Level[name].GetComponent(typeof(T));

    string[] Lines => Output.Split('\n', StringSplitOptions.RemoveEmptyEntries);

    static float TimeOf(string line) => float.Parse(line.Substring(0, 6), CultureInfo.InvariantCulture);

    /// <summary>Seconds from the level's first frame to each line holding the text.</summary>
    public float[] Times(string text)
    {
        var built = Lines.Last(l => l.Contains("Host: level"));
        return Lines.SkipWhile(l => l != built).Where(l => l.Contains(text)).Select(l => TimeOf(l) - TimeOf(built) - Time.deltaTime).ToArray();
    }

    public float When(string text) => Times(text).DefaultIfEmpty(float.NaN).First();

    /// <summary>What the last line that starts with the prefix (an object's name and a word) said after it.</summary>
    public string Last(string prefix) => Lines.LastOrDefault(l => l.Substring(7).StartsWith(prefix + " "))?.Substring(8 + prefix.Length);

    public static void Near(float expected, float actual, float within = 0.05f) =>
        Assert.True(Math.Abs(expected - actual) <= within, $"expected {expected}, got {actual}");

    public const string Started = "wait 3.2";
    public const string GotIn = "wait 3.2\nclick 700 300\nwait 5.5";
    public const string Parked = GotIn + "\ntouch Pedal\nwait 3.45\nrelease Pedal\nwait 0.2";
}
