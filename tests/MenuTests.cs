using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menu scene as the example builds it, in this process.
public class MenuTests
{
    static MenuTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("lessons").FullName);
    }

    [Fact]
    public void MenuShowsFirstLessonAndFooter()
    {
        Scene.BuildMenu();
        Host.Frame();
        string screen = string.Join("\n", Host.screen);
        Assert.Contains("label   First Program", screen);
        Assert.Contains("Write and run a first program", screen);
        Assert.Contains("label   VEX IQ Robot Lessons", screen);
        Assert.Contains("label   v1.4.0", screen);
    }
}
