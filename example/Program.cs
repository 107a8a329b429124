using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// The start: builds the menu scene as the engine loads it, runs frames, and prints the screen after
// each command read from standard input: click N, type N text, hover N, wait S, quit.
static class Program
{
    static void Print()
    {
        foreach (string line in Host.screen) Console.WriteLine(line);
        Console.WriteLine(">");
    }

    static int Main()
    {
        Host.levelBuilder = Scene.BuildLevel;
        Scene.BuildMenu();
        // The launch options are applied on the first frame; the menu follows them on the next.
        Host.Frame();
        Host.Frame();
        Print();

        string line;
        while (!Host.quitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "quit") break;

            if (line.StartsWith("wait "))
            {
                double seconds = double.Parse(line.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
                var clock = Stopwatch.StartNew();
                while (clock.Elapsed.TotalSeconds < seconds)
                {
                    Host.Frame();
                    Thread.Sleep(20);
                }
            }
            else
            {
                Host.Input(line);
            }
            Host.Frame();
            Print();
        }
        PlayerPrefs.Save();
        return 0;
    }
}
