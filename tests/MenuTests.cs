/*
 * Drives the menu scene in-process: Host.Frame advances one frame, Host.screen holds the rendered
 * frame as text lines, and Host.Input sends commands. Each test starts from the constructor's
 * reset and then checks substrings of those lines. The tests share static state, so the assembly
 * attribute turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

    public MenuTests()
    {
        // A new scene each test, on the lesson page of the VEX IQ product.
        PlatformInfo.current = PlatformInfo.List.Lookup("VEXIQ");
        Application.LoadLevel("Empty");
        Host.Frame();
        // Tab selection is static, so without this reset through reflection a tab opened by an
        // earlier test would stay selected.
        typeof(MainMenu).GetField("selected_tab", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
    }

    static void Click(string text)
    {
        // A line's first three characters hold its item number, so a line beginning ' 7
        // <robotsButtonStyle>' sends 'click 7'; First throws if no line contains the text.
        Host.Input("click " + Host.screen.First(l => l.Contains(text)).Substring(0, 3).Trim());
        Host.Frame();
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

    [Fact]
    public void Vex3DSkipsTheRemoteControlArt()
    {
        PlatformInfo.current = PlatformInfo.List.Lookup("Computer");
        Scene.BuildMenu();
        Host.Frame();
        string screen = string.Join("\n", Host.screen);
        Assert.Contains("label   EV3 Robot Lessons", screen);
        Assert.Contains("<SectionButton curriculumSectionNormal5>", screen);
        Assert.DoesNotContain("curriculumSectionNormal4", screen);
        Assert.DoesNotContain("CampTip", screen);
    }

    [Fact]
    public void RobotPreviewTurnsWhileTheRobotsTabIsOpenAndTheMenuIsNotLocked()
    {
        Transform preview = Scene.BuildMenu().robotPreview.transform;
        Host.Frame();
        Click("<robotsButtonStyle>");
        float before = preview.rotation.y;
        // The pause gives the next frame a nonzero elapsed time, so a turning preview shows a
        // change in rotation.
        System.Threading.Thread.Sleep(50);
        Host.Frame();
        Assert.NotEqual(before, preview.rotation.y);

        // The login window locks the menu, so after the same pause the preview must not move.
        Click("<loginButtonStyle>");
        before = preview.rotation.y;
        System.Threading.Thread.Sleep(50);
        Host.Frame();
        Assert.Equal(before, preview.rotation.y);
    }

    [Fact]
    public void OptionsTakeEffect()
    {
        Options.enableSound = false;
        Assert.Equal(0f, AudioListener.volume);
        Options.graphicsQualityLevel = 2;
        Assert.Equal(2, QualitySettings.GetQualityLevel());

        // Overwrites the engine settings directly so that Init(true) can be seen reapplying the
        // stored options.
        AudioListener.volume = 1f;
        QualitySettings.SetQualityLevel(0);
        Options.Init(true);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }
}
