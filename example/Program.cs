// The host: plays the engine's part for the game. It builds each level, runs frames at a fixed
// 1/60 s and reads one command a line from standard input (screen pixels, origin bottom left).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public const string Usage = "commands: tap X Y | drag X1 Y1 X2 Y2 | key escape | wait SECONDS | show | quit";

    // The argument names the PlayerPrefs file (game.prefs by default).
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "game.prefs");
        Console.WriteLine(Usage);
        string line;
        while (!Runtime.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Run(line)) break;
    }

    public static void Start(string prefsFile)
    {
        Runtime.PrefsFile = prefsFile;
        Runtime.BuildLevel = Levels.Build;
        Runtime.LoadLevel("StartScreen");
    }

    // Runs one command; false once the player asks to quit.
    public static bool Run(string line)
    {
        string[] word = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return true;
        float[] n = new float[word.Length - 1];
        for (int i = 1; i < word.Length; i++)
            if (!float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]) && word[0] != "key")
                return Unknown(line);

        if (word[0] == "tap" && n.Length == 2) Drag(n[0], n[1], n[0], n[1]);
        else if (word[0] == "drag" && n.Length == 4) Drag(n[0], n[1], n[2], n[3]);
        else if (word[0] == "key" && word.Length == 2 && word[1] == "escape") { Runtime.PressKey(KeyCode.Escape); Runtime.Frame(); }
        else if (word[0] == "wait" && n.Length == 1) Wait(n[0]);
        else if (word[0] == "show") Show();
        else if (word[0] == "quit") return false;
        else return Unknown(line);
        return true;
    }

    static bool Unknown(string line)
    {
        Console.WriteLine("unknown command: " + line.Trim());
        Console.WriteLine(Usage);
        return true;
    }

    // Presses at the first point, moves in steps of at most 20 px, releases at the second.
    static void Drag(float x1, float y1, float x2, float y2)
    {
        Runtime.SetTouch(TouchPhase.Began, new Vector2(x1, y1));
        Runtime.Frame();
        int steps = (int)Math.Ceiling(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 20);
        for (int i = 1; i <= steps && !Runtime.QuitRequested; i++)
        {
            Runtime.SetTouch(TouchPhase.Moved, new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps));
            Runtime.Frame();
        }
        if (Runtime.QuitRequested) return;
        Runtime.SetTouch(TouchPhase.Ended, new Vector2(x2, y2));
        Runtime.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60) && !Runtime.QuitRequested; i++) Runtime.Frame();
    }

    // The level, PlayerPrefs, the GUI buttons' tap points, the visible sprites by their art's name
    // (a hidden unit shows only its back) and the GUI texts.
    static void Show()
    {
        Camera camera = Camera.main;
        Console.WriteLine("level " + Runtime.LoadedLevel + ", frame " + Runtime.FrameCount);
        List<string> prefs = new List<string>();
        foreach (KeyValuePair<string, object> kv in Runtime.Prefs) prefs.Add(kv.Key + "=" + kv.Value);
        Console.WriteLine("  prefs: " + string.Join(" ", prefs));
        foreach (Runtime.GuiButton button in Runtime.GuiButtons)
            Console.WriteLine(string.Format("  button {0} at {1:F0} {2:F0}{3}", button.style.name, button.rect.x + button.rect.width / 2,
                Screen.height - button.rect.y - button.rect.height / 2, button.style.normal.background == null ? "" : " (" + button.style.normal.background.name + ")"));
        foreach (GameObject g in Runtime.Objects)
        {
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled && sprite.sprite != null && camera != null)
            {
                Vector3 p = camera.WorldToScreenPoint(g.transform.position);
                Console.WriteLine(string.Format("  sprite {0} at {1:F0} {2:F0}{3}{4}", sprite.sprite.name, p.x, p.y,
                    g.collider2D && g.collider2D.enabled ? " tap" : "", sprite.material.color.a < 1 ? string.Format(" alpha {0:F2}", sprite.material.color.a) : ""));
            }
            GUIText text = g.GetComponent<GUIText>();
            if (text != null && text.enabled && text.text != "")
                Console.WriteLine(string.Format("  text {0} \"{1}\" at {2:F0} {3:F0}", g.name, text.text,
                    g.transform.position.x * Screen.width, g.transform.position.y * Screen.height));
        }
    }
}
