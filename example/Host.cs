/*
 * Drives the program's scripts from text commands read one per line on standard input. Host builds
 * the scene table and registers Build with Engine.OnLoadLevel, so both a "load" command and a
 * script's Application.LoadLevel end in a builder from Scenes.cs. Each command sets input or
 * physics values, sends messages, or steps frames. Keys and touches only count if a frame runs
 * before the next step clears them. The loop ends at the end of input or once a script has called
 * Application.Quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host example: does Unity's part for the scripts of both parts. It builds the scenes
/// (Scenes.cs), reads one command a line, runs frames at the fixed 0.02 s step through the
/// stand-in's frame step, and prints what Debug.Log says and what show asks for.
/// </summary>
public partial class Host
{
    /// <summary>
    /// Name of the last scene built, set by Build and printed by "show"; a build that fails leaves
    /// the previous name.
    /// </summary>
    public string scene;
    Dictionary<string, Action> scenes;

    public static void Main()
    {
        Host host = new Host();
        string line;
        // Engine.quit is tested before each read, so no line after the command that made a script
        // quit is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            host.Run(line);
        if (Engine.quit)
            Console.WriteLine("the application quits");
    }

    public Host()
    {
        // Keys are the names scripts pass to Application.LoadLevel; LoadLevel with an index
        // becomes that number as text, so LoadLevel(0) builds "0".
        scenes = new Dictionary<string, Action>
        {
            { "levels", Levels },
            { "levelselection", LevelSelection },
            { "level_1_scene", Runner },
            { "playgame", Race },
            { "0", NoScripts },
            { "mainmenu", NoScripts },
        };
        Engine.OnLoadLevel = Build;
    }

    /// <summary>
    /// Runs one command; wrong input, or a script's fault, is said and the host goes on.
    /// </summary>
    public void Run(string line)
    {
        // Runs of spaces count as one separator; a blank line or one starting with "#" is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            // A missing word raises IndexOutOfRangeException, a bad number or enum name raises a
            // parse error, and a script's own exception keeps its type because Engine.Call invokes
            // with DoNotWrapExceptions; each is printed and the next line is read.
            Command(words);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    void Command(string[] words)
    {
        switch (words[0])
        {
            case "load":
                // Checked before Engine.Load because Load empties the current scene first; an
                // unknown name thus leaves the scene as it was.
                if (!scenes.ContainsKey(words[1]))
                    throw new ArgumentException("no scene " + words[1]);
                Engine.Load(words[1]);
                break;
            case "click":
                GameObject clicked = Find(words[1]);
                // An inactive object gets no mouse messages, but a frame still runs.
                if (clicked.active)
                {
                    clicked.SendMessage("OnMouseEnter");
                    clicked.SendMessage("OnMouseDown");
                    clicked.SendMessage("OnMouseUp");
                }
                Engine.Step();
                break;
            case "touch":
                float x;
                // A number is taken as an x position with y 0; any other word names an object
                // whose GUITexture centre is touched, so "touch next" on a button at (700, 20)
                // touches (732, 52).
                Vector2 at = float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ? new Vector2(x, 0) : Centre(words[1]);
                // Without a phase the touch begins in one frame and ends in the next, two frames
                // in all.
                TouchPhase[] phases = words.Length > 2 ? new[] { Enum.Parse<TouchPhase>(words[2]) } : new[] { TouchPhase.Began, TouchPhase.Ended };
                foreach (TouchPhase phase in phases)
                {
                    // Step clears Input.touches after each frame, so each phase is seen in one
                    // frame only.
                    Input.touches = new[] { new Touch { phase = phase, position = at } };
                    Engine.Step();
                }
                break;
            case "key":
                // The key counts for this one frame, since Step clears keysDown afterwards.
                Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.Step();
                break;
            case "axis":
                // Axis, tilt, platform and pref values stay set and run no frame; scripts see them
                // from the next step on.
                Input.axes[words[1]] = Number(words[2]);
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                break;
            case "platform":
                Application.platform = Enum.Parse<RuntimePlatform>(words[1]);
                break;
            case "pref":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "speed":
                // The speed is along the object's own forward axis: with no rotation, "speed car
                // 10" gives a velocity of (0, 0, 10).
                Part<Rigidbody>(words[1]).velocity = Find(words[1]).transform.rotation * new Vector3(0, 0, Number(words[2]));
                break;
            case "rpm":
                Part<WheelCollider>(words[1]).rpm = Number(words[2]);
                break;
            case "slip":
                Part<WheelCollider>(words[1]).sidewaysSlip = Number(words[2]);
                break;
            case "enter":
                // The second object's collider, a wheel collider included, is passed to the first
                // object's scripts; no frame runs.
                Find(words[1]).SendMessage("OnTriggerEnter", Part<Collider>(words[2]));
                break;
            case "exit":
                Find(words[1]).SendMessage("OnTriggerExit", Part<Collider>(words[2]));
                break;
            case "send":
                Find(words[1]).SendMessage(words[2]);
                break;
            case "frames":
                // A count of zero or less runs no frame.
                for (int frame = int.Parse(words[1]); frame > 0; frame--)
                    Engine.Step();
                break;
            case "show":
                // Without a name every object in the scene is described, inactive ones too;
                // prefabs are not in Engine.objects, so they never show.
                foreach (GameObject shown in words.Length > 1 ? new List<GameObject> { Find(words[1]) } : Engine.objects.ToList())
                    Console.WriteLine(Describe(shown));
                // PlayerPrefs.saved is a sorted dictionary, so keys print in order.
                Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + " " + p.Value)));
                Console.WriteLine("scene: " + scene);
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    void Build(string level)
    {
        Action build;
        // Reached when a script loads an unlisted name; Engine.Load has already emptied the scene,
        // so it stays empty and the old scene name remains.
        if (!scenes.TryGetValue(level, out build))
        {
            Console.WriteLine("no scene " + level);
            return;
        }
        // Set before the builder runs so that NoScripts prints the new name.
        scene = level;
        Console.WriteLine("loaded " + level);
        build();
    }

    void NoScripts()
    {
        Console.WriteLine("scene " + scene + " holds no script of this program");
    }

    static GameObject Find(string name)
    {
        // Inactive objects are found too, unlike GameObject.Find; with duplicate names the first
        // made wins.
        GameObject found = Engine.objects.FirstOrDefault(o => o.name == name);
        if (found == null)
            throw new ArgumentException("no object " + name);
        return found;
    }

    static T Part<T>(string name) where T : Component
    {
        // GetComponent matches subclasses, so asking for a Collider may return a WheelCollider.
        T part = Find(name).GetComponent<T>();
        if (part == null)
            throw new ArgumentException(name + " has no " + typeof(T).Name);
        return part;
    }

    static Vector2 Centre(string name)
    {
        Rect inset = Part<GUITexture>(name).pixelInset;
        return new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2);
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same on every machine.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Describe(GameObject shown)
    {
        // Parts follow a fixed order, each added only when the component exists and is not
        // destroyed, since the Object bool conversion is false for both.
        List<string> parts = new List<string> { shown.active ? "active" : "inactive" };
        GUIText text = shown.GetComponent<GUIText>();
        if (text)
            parts.Add("text \"" + text.text + "\"");
        GUITexture picture = shown.GetComponent<GUITexture>();
        if (picture)
            parts.Add("texture " + Named(picture.texture));
        Renderer renderer = shown.GetComponent<Renderer>();
        // The Renderer's picture is whatever was set as "_MainTex" on its material, or none.
        if (renderer)
            parts.Add("texture " + Named(renderer.material.GetTexture("_MainTex")));
        AudioSource sound = shown.GetComponent<AudioSource>();
        if (sound)
            parts.Add("sound " + (sound.isPlaying ? "playing" : "stopped") + " pitch " + sound.pitch.ToString("0.##", CultureInfo.InvariantCulture) + " last played once " + Named(sound.oneShot));
        Rigidbody body = shown.GetComponent<Rigidbody>();
        if (body)
            parts.Add("velocity " + body.velocity + " drag " + body.drag.ToString("0.###", CultureInfo.InvariantCulture) + " force " + body.force);
        WheelCollider wheel = shown.GetComponent<WheelCollider>();
        if (wheel)
            parts.Add(string.Format(CultureInfo.InvariantCulture, "wheel rpm {0:0.##} torque {1:0.##} steer {2:0.##}", wheel.rpm, wheel.motorTorque, wheel.steerAngle));
        Transform at = shown.transform;
        parts.Add("position " + at.position + " rotation " + at.rotation.eulerAngles + " scale " + at.localScale);
        return shown.name + ": " + string.Join(", ", parts);
    }

    static string Named(UnityEngine.Object named)
    {
        // Null and destroyed objects both print as "none".
        return named ? named.name : "none";
    }
}
