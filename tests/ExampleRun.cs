using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Runs the start (the example) as a user would: launch options, commands typed on standard input,
// the screen read back after each command. Each run keeps its saved data in its own folder.
public sealed class ExampleRun : IDisposable
{
    readonly Process process;
    public readonly string dataPath;
    public string screen;

    public ExampleRun(string args = "", string cs2nData = null, string dataPath = null)
    {
        this.dataPath = dataPath ?? Directory.CreateTempSubdirectory("lessons").FullName;
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" " + args)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.Environment["PERSISTENT_DATA_PATH"] = this.dataPath;
        info.Environment["CS2N_DATA"] = cs2nData ?? "";
        process = Process.Start(info);
        screen = Read();
    }

    string Read()
    {
        var text = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != ">")
            text.AppendLine(line);
        return text.ToString();
    }

    public string Send(string command)
    {
        process.StandardInput.WriteLine(command);
        return screen = Read();
    }

    // The number of the first item on the screen whose line holds the text.
    public int Item(string text)
    {
        string line = screen.Split('\n').FirstOrDefault(l => l.Length > 4 && int.TryParse(l.Substring(0, 3), out _) && l.Substring(4).Contains(text));
        Assert.True(line != null, "no item \"" + text + "\" on the screen:\n" + screen);
        return int.Parse(line.Substring(0, 3));
    }

    public string Click(string text) { return Send("click " + Item(text)); }

    public void Dispose()
    {
        if (!process.HasExited)
        {
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Close();
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
        }
    }
}
