/*
 * Runs one level from a script of text lines. Each line is split into words and run as an input
 * command or as a wait. A wait plays frames through Engine.Frame. It rebuilds the level when a
 * frame asks for "preload", and it ends the run when a frame asks for "Menu". Fingers pressed on
 * GUI textures are kept by texture name from one line to the next, so a touch, its moves and its
 * release can sit on separate lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one level: builds it, runs the frame loop fed by input lines, and
/// builds it anew when a script loads "preload".
/// </summary>
public class Host
{
    /// <summary>
    /// Holds the finger id on each GUI texture name. Ids come from nextFinger, which only grows, so
    /// a new touch never reuses an id.
    /// </summary>
    readonly Dictionary<string, int> fingers = new Dictionary<string, int>();
    readonly TextWriter output;
    int nextFinger;

    public Level Level { get; private set; }

    /// <summary>True once a script has loaded "Menu": the menu scene is not part of this code.</summary>
    public bool Ended { get; private set; }

    public Host(TextWriter output)
    {
        this.output = output;
        // Set before Load so that the reports of the first build reach the same writer.
        Engine.Out = output;
        Load();
    }

    void Load()
    {
        Engine.Clear();
        // A rebuild drops the old level, so fingers pressed on its textures are forgotten without
        // being lifted.
        fingers.Clear();
        // Cleared so that the request behind this build is not seen again on the next frame.
        Application.levelToLoad = null;
        Level1.level = Menu1.levelgo;
        Level = Level.Build();
        Engine.Report(false);
        Engine.Say("Host", $"level {Level1.level} built");
    }

    /// <summary>Runs one input line; a line that cannot be run is reported with its number and skipped.</summary>
    public void Line(string text, int number)
    {
        // Text after '#' is dropped, then spaces and tabs split the rest: "touch Pedal 5 -3 # go"
        // gives four words, and a blank or comment-only line gives none.
        var words = text.Split('#')[0].Split(' ', '\t').Where(w => w != "").ToArray();
        if (words.Length == 0 || Ended) return;
        // Only bad numbers, names and word counts are caught and skipped; any other exception ends
        // the run.
        try
        {
            Run(words);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException)
        {
            output.WriteLine($"line {number}: {e.Message}; skipped: {text.Trim()}");
        }
    }

    /// <summary>
    /// Parses with the invariant culture, so "0.5" reads the same on every machine locale.
    /// </summary>
    static float Number(string word) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : throw new FormatException($"{word} is not a number");

    GUITexture Texture(string name) =>
        Level[name]?.GetComponent(typeof(GUITexture)) as GUITexture ?? throw new ArgumentException($"no GUI texture named {name}");

    Vector2 Point(string[] w) =>
        Texture(w[1]).GetScreenRect().center + (w.Length == 4 ? new Vector2(Number(w[2]), Number(w[3])) : Vector2.zero);

    void Run(string[] w)
    {
        // Gives the number of words each command needs, the command included. "touch" takes 2, or
        // 4 with a pixel offset, while "move" always takes its offset.
        int words = w[0] switch
        {
            "wait" or "release" or "key" => 2,
            "click" or "button" or "axis" => 3,
            "touch" => w.Length == 4 ? 4 : 2,
            "move" => 4,
            _ => throw new ArgumentException("unknown command"),
        };
        if (w.Length != words) throw new ArgumentException("wrong number of words");
        Vector2 point;
        switch (w[0])
        {
            case "wait":
                Wait(Number(w[1]));
                break;
            case "touch":
                point = Point(w);
                // Touching a texture that is already held lifts the old finger first, so each name
                // holds one finger.
                if (fingers.TryGetValue(w[1], out int held)) Input.Lift(held);
                Input.Press(fingers[w[1]] = nextFinger++, point);
                Engine.Say("Host", $"touch {w[1]} at {point}");
                break;
            case "move":
                if (!fingers.TryGetValue(w[1], out int moved)) throw new ArgumentException($"no finger on {w[1]}");
                point = Point(w);
                Input.Move(moved, point);
                Engine.Say("Host", $"finger from {w[1]} slides to {point}");
                break;
            case "release":
                if (!fingers.Remove(w[1], out int finger)) throw new ArgumentException($"no finger on {w[1]}");
                Input.Lift(finger);
                break;
            case "click":
                GUI.Click(Number(w[1]), Number(w[2]));
                break;
            case "key":
                Input.PressKey(w[1]);
                break;
            case "button":
                Input.SetButton(w[1], w[2] == "1" ? true : w[2] == "0" ? false : throw new FormatException("a button is 0 or 1"));
                break;
            case "axis":
                Input.SetAxis(w[1], Number(w[2]));
                break;
        }
    }

    /// <summary>Plays that many seconds, then says where each object that moved now stands.</summary>
    void Wait(float seconds)
    {
        if (!(seconds >= 0)) throw new FormatException("a wait is a number of seconds");
        var level = Level;
        var before = Placed();
        // The frame count is the seconds divided by the frame time, rounded. With a 0.02 s step,
        // "wait 1" plays 50 frames and "wait 0" plays none.
        for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0 && !Ended; frame--)
        {
            Engine.Frame();
            if (Application.levelToLoad == "preload") Load();
            // On "Menu", lists level 1 and each of levels 2 to 40 whose LoadStage flag is 1, found
            // by field name, then ends the run.
            if (Application.levelToLoad != "Menu") continue;
            var offered = Enumerable.Range(2, 39).Where(n => (int)typeof(LoadStage).GetField($"level{n}go").GetValue(null) == 1);
            Engine.Say("Menu", "levels offered: " + string.Join(", ", offered.Prepend(1)));
            Ended = true;
        }
        // After a rebuild the snapshot holds the old level's objects, so no moves are reported.
        if (Level != level || Ended) return;
        foreach (var (t, place) in Placed())
        {
            var (position, rotation, scale) = before[t];
            // Compares the printed text, so a change too small to show in the printed vector is
            // not reported.
            if ($"{position}" != $"{place.position}") Engine.Say(t.gameObject.name, $"position {place.position}");
            if ($"{rotation}" != $"{place.rotation}") Engine.Say(t.gameObject.name, $"rotation {place.rotation}");
            if ($"{scale}" != $"{place.scale}") Engine.Say(t.gameObject.name, $"scale {place.scale}");
        }
    }

    Dictionary<Transform, (Vector3 position, Vector3 rotation, Vector3 scale)> Placed() =>
        Level.Objects.Select(g => g.transform).ToDictionary(t => t, t => (t.localPosition, t.localEulerAngles, t.localScale));
}
