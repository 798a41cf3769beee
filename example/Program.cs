using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part, turning one typed command a line into what a player does,
/// with one frame of 0.1 s after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        // Float parsing and printing follow the current culture, so fixing it makes "0.5" parse
        // and positions print with a dot on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel(0);
        // LoadLevel only queues the index; this frame builds the menu and wakes its scripts.
        Engine.Frame(0.1f);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        // A line that Follow rejects still runs its one frame.
        if (!Follow(words, ref frames)) Console.WriteLine("cannot follow: " + line);
        for (int i = 0; i < frames; i++) Engine.Frame(0.1f);
    }

    static bool Follow(string[] words, ref int frames)
    {
        // Find sees only objects active in the hierarchy, so an inactive object, or a number word,
        // maps to null here.
        var found = words.Skip(1).Select(GameObject.Find).ToArray();
        string name = string.Join(" ", words.Skip(1));
        float number;
        KeyCode key;
        switch (words[0])
        {
            case "click":
                var button = found.Length == 1 && found[0] != null ? found[0].GetComponent<Button>() : null;
                // A Button with an active child is not pressed; in the level select a level's Lock
                // is such a child, so locked levels ignore clicks. One name counts as followed
                // even when nothing ran.
                if (button != null && button.enabled && !Enumerable.Range(0, button.transform.childCount).Any(i => button.transform.GetChild(i).gameObject.activeSelf))
                    Engine.Run(button.onClick);
                return found.Length == 1;
            case "slide":
                var slider = found.Length == 2 && found[0] != null ? found[0].GetComponent<Slider>() : null;
                if (slider == null || !float.TryParse(words[2], out number)) return false;
                Engine.Run(() => slider.value = number);
                return true;
            case "touch":
                if (found.Length != 2 || found.Contains(null)) return false;
                Engine.Touch(found[0], found[1]);
                return true;
            case "key":
                if (found.Length != 1 || !Enum.TryParse(words[1], out key)) return false;
                Engine.keys.Add(key);
                return true;
            case "wait":
                if (found.Length != 1 || !float.TryParse(words[1], out number)) return false;
                // Ten frames a second: "wait 0.5" gives 5 frames. Math.Round rounds halves to
                // even, so "wait 0.25" gives 2.
                frames = (int)Math.Round(number * 10);
                return true;
            case "show":
                // Unlike Find, this also matches inactive objects, and the joined name may hold
                // spaces.
                var shown = Engine.objects.FirstOrDefault(o => o.name == name);
                if (name == "")
                    Console.WriteLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume
                        + string.Concat(Engine.prefs.Select(p => ", " + p.Key + " " + p.Value)));
                else if (shown != null)
                    Console.WriteLine(Describe(shown));
                return name == "" || shown != null;
        }
        return false;
    }

    static string Describe(GameObject o)
    {
        string line = o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", position " + o.transform.position + ", rotation " + o.transform.rotation.eulerAngles;
        var text = o.GetComponent<Text>();
        var image = o.GetComponent<Image>();
        var button = o.GetComponent<Button>();
        var slider = o.GetComponent<Slider>();
        var body = o.GetComponent<Rigidbody>();
        var audio = o.GetComponent<AudioSource>();
        if (text != null) line += ", text \"" + text.text + "\"";
        if (image != null) line += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
        if (button != null) line += ", button " + (button.enabled ? "enabled" : "disabled");
        if (slider != null) line += ", slider " + slider.value;
        if (body != null) line += body.isKinematic ? ", kinematic rigidbody" : ", rigidbody";
        if (audio != null) line += ", audio " + (audio.isPlaying ? "playing" : "stopped");
        return line;
    }
}
