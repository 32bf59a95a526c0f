using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game started as the host starts it, with its own PlayerPrefs file, played with the host's
// typed commands; Output holds what the engine printed.
public sealed class Play : IDisposable
{
    public readonly List<string> Output = new List<string>();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");

    // Starts at the start screen, or at the named level with the given saved options.
    public Play(string level = null, params (string key, object value)[] options)
    {
        Runtime.Output = Output.Add;
        Program.Start(prefs);
        if (level == null) return;
        Program.Wait(1);
        foreach ((string key, object value) in options)
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetString(key, (string)value);
        Runtime.LoadLevel(level);
        Program.Wait(0.2f);
    }

    public void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public T Find<T>() where T : Component
    {
        return Runtime.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);
    }

    public GameObject Object(string name) { return Runtime.Objects.First(g => g.name == name); }

    // The screen point of an object, as "X Y".
    public static string At(GameObject g)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
        return p.x + " " + p.y;
    }

    public static string At(Area cell) { return cell.posX + " " + cell.posY; }

    public void Tap(GameObject g) { Do("tap " + At(g)); }

    public static bool Shown(GameObject g) { return g.renderer.enabled; }

    public void Dispose()
    {
        Runtime.Output = Console.WriteLine;
        File.Delete(prefs);
    }
}
