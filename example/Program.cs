// The host's part: registers the scenes' builders, loads the menu, then turns each command on
// standard input into input for the frame loop and prints what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Frame builds a scene by calling the builder registered for its index, so registration has
/// to happen before the first frame.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // A fixed seed makes every run of the same commands get the same random draws.
        UnityEngine.Random.InitState(1);
        // This only queues scene 1. The wait below runs the frame that builds it and calls its
        // Awake and Start before any command is read.
        Application.LoadLevel(1);
        Console.WriteLine(Command("wait 0.02"));
        for (string line; (line = Console.ReadLine()) != null;)
            if (line.Trim() != "") Console.WriteLine(Command(line.Trim()));
    }

    public static string Command(string line)
    {
        // Empty pieces are dropped, so repeated spaces don't count. A missing argument or a number
        // that float.Parse rejects is caught below and reported as an unknown command.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "wait":
                    Frames(float.Parse(w[1]));
                    var player = Named("player");
                    // Invariant formatting keeps the decimal point a dot whatever the machine's
                    // culture.
                    return FormattableString.Invariant($"t {Time.time:0.00} scene {Engine.scene} player {player?.transform.position} sidespeed {jump.sidespeed:0.00} score {score.points}");
                case "click":
                    var button = Named(w[1])?.GetComponent<Button>();
                    if (button == null) return "no button named " + w[1];
                    if (!button.gameObject.activeInHierarchy || !button.interactable) return w[1] + " can't be clicked now";
                    button.onClick.Invoke();
                    // One frame after the listeners lets what they queued, such as a scene load,
                    // take effect before the reply.
                    Engine.Frame();
                    return "clicked " + w[1];
                case "tap":
                    Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]));
                    // With no duration the press lasts one step, which Frames turns into exactly
                    // one frame.
                    int frames = w.Length > 3 ? Frames(float.Parse(w[3]), true) : Frames(Engine.step, true);
                    return $"tapped {Input.mousePosition}" + (w.Length > 3 ? $", held {frames} frames" : "");
                case "key" when w[1] == "space":
                    Input.keys.Add(KeyCode.Space);
                    Engine.Frame();
                    return "space held for a frame";
                case "show":
                    var o = Named(w[1]);
                    return o == null ? "no object named " + w[1] : Show(o);
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { }
        return "unknown command: " + line;
    }

    // Runs the frames of that many seconds; with press, mouse button 0 is held through them.
    static int Frames(float seconds, bool press = false)
    {
        // For example, 0.5 s at the 0.02 step is 25 frames. A wait of half a step or less still
        // runs one frame.
        int n = Math.Max(1, (int)Math.Round(seconds / Engine.step));
        for (int i = 0; i < n; i++)
        {
            // These are set on every frame because Engine.Frame clears the mouse state at its end.
            // mouseDown is true only on the first frame, like a fresh press.
            Input.mouseHeld = press;
            Input.mouseDown = press && i == 0;
            Engine.Frame();
        }
        return n;
    }

    /// <summary>
    /// This matches inactive objects too, and takes the first object when names repeat.
    /// </summary>
    static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static string Show(GameObject o)
    {
        var s = $"{o.name}: {(o.activeInHierarchy ? "active" : "inactive")} at {o.transform.position}";
        for (int i = 0; i < o.transform.childCount; i++)
            s += $"\n  child {o.transform.GetChild(i).gameObject.name} at {o.transform.GetChild(i).position}";
        if (o.GetComponent<Text>() is Text t) s += $"\n  text \"{t.text}\"";
        if (o.GetComponent<Button>() is Button b) s += $"\n  button interactable {b.interactable}";
        if (o.GetComponent<Image>() is Image img) s += $"\n  image {img.sprite?.name ?? "without sprite"}, active {img.IsActive()}";
        if (o.GetComponent<Animator>() is Animator a) s += $"\n  animator {a.state} " + string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}"));
        return s;
    }
}
