/*
 * Drives the game without a window from a text script. Main registers the scenes, loads the menu,
 * then reads one command per line and turns it into simulated input and frames. Press, Hold and
 * Wait set keys through Input and advance time with Run, which calls Runtime.Frame and reports
 * script errors logged during those frames. Click finds a UI button and invokes its handlers as a
 * press would. Bad arguments print a line starting with '?' and the loop goes on; quit or the end
 * of input ends it and saves the prefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: does Unity's part. Registers the scenes, loads scene 0 and takes one command a
// line from standard input, or from the file named as its argument.
public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Scenes.Register();
        Runtime.Load(Scenes.Menu);
        Run(1); // the scene's scripts start before a player can see or click it
        Console.WriteLine("scene 0 loaded: main menu");
        string line;
        // The loop also ends once a script has asked to quit, checked before each read.
        while (!Runtime.quitting && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                int loads = Runtime.loads;
                if (!Command(word)) break;
                if (Runtime.loads != loads) Run(1); // a scene loaded starts before the next command
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // A missing argument (IndexOutOfRangeException), an unknown key name
                // (ArgumentException from Enum.Parse) or a bad number (FormatException) prints its
                // message, and the next line is read.
                Console.WriteLine("? " + e.Message);
            }
        }
        PlayerPrefs.Save(); // as Unity writes the prefs when the game quits
        return 0;
    }

    static bool Command(string[] word)
    {
        switch (word[0])
        {
            case "click":
                Click(word[1]);
                return true;
            case "press":
                Press(Key(word[1]));
                Console.WriteLine("pressed " + word[1]);
                return true;
            case "hold":
                Hold(word[1].Split('+').Select(Key).ToArray(), float.Parse(word[2], CultureInfo.InvariantCulture));
                Console.WriteLine("held " + word[1] + " " + word[2] + " s");
                return true;
            case "wait":
                Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
                Console.WriteLine("waited " + word[1] + " s");
                return true;
            case "show":
                Console.Write(Show.Scene());
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine("? commands: click NAME, press KEY, hold KEY[+KEY] SECONDS, wait SECONDS, show, quit");
                return true;
        }
    }

    static KeyCode Key(string name)
    {
        // The parse ignores case, so "space" and "Space" both give KeyCode.Space; an unknown name
        // throws ArgumentException.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    // A key down this frame and up the next.
    public static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Run(1);
        Input.SetKey(key, false);
        Run(1);
    }

    // Holds a key, or several together (DownArrow+LeftShift), while the loop runs.
    public static void Hold(KeyCode key, float seconds)
    {
        Hold(new[] { key }, seconds);
    }

    public static void Hold(KeyCode[] keys, float seconds)
    {
        // All keys go down together before the wait and come up together after it, then one more
        // frame lets the scripts see the release.
        foreach (KeyCode key in keys) Input.SetKey(key, true);
        Wait(seconds);
        foreach (KeyCode key in keys) Input.SetKey(key, false);
        Run(1);
    }

    public static void Wait(float seconds)
    {
        // The seconds are rounded to whole frames of Runtime.Step, with at least one, so "wait 0"
        // still runs a frame.
        Run(Math.Max(1, (int)Math.Round(seconds / Runtime.Step)));
    }

    public static void Run(int frames)
    {
        int errors = Runtime.errors.Count;
        // The loop stops early once a script sets quitting, so not all the requested frames may
        // run.
        for (int i = 0; i < frames && !Runtime.quitting; i++) Runtime.Frame();
        // Only the errors added during these frames are counted, by comparing with the count taken
        // before them.
        if (Runtime.errors.Count > errors) Console.WriteLine("! " + (Runtime.errors.Count - errors) + " script errors");
    }

    // Presses the active UI button of that name, as a click would.
    public static bool Click(string name)
    {
        // Takes the first active object with that name whose Button is enabled, and skips any
        // others of the same name.
        Button button = Runtime.Objects
            .Where(g => g.name == name && g.activeInHierarchy)
            .Select(g => g.GetComponent<Button>())
            .FirstOrDefault(b => b != null && b.enabled);
        if (button == null)
        {
            Console.WriteLine("? no active button " + name);
            return false;
        }
        Image image = button.GetComponent<Image>();
        if (image != null && !image.enabled)
        {
            Console.WriteLine("? button " + name + " is not shown");
            return false;
        }
        if (!button.interactable)
        {
            Console.WriteLine("button " + name + " is not interactable");
            return false;
        }
        try
        {
            // A handler's exception is logged and reported, but it does not end the command, and
            // the click still counts.
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            Console.WriteLine("! script error");
        }
        Console.WriteLine("clicked " + name);
        Run(1);
        return true;
    }
}
