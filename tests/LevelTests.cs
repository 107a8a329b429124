/*
 * Checks where a started level puts the floor, camera and robot: two tests run the example and
 * read the printed scene, and one builds a start point in this process and calls the marker script
 * directly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The level scripts, in the level that the example builds when a lesson starts.
public class LevelTests
{
    [Fact]
    public void LevelIsRescaledForABigRobot()
    {
        using var run = new ExampleRun();
        run.Click("<robotsButtonStyle>");
        run.Click("toggle  VEX Clawbot");
        run.Click("<startButtonStyle>");
        // Against the unscaled level of the next test, the floor position, its scale and the
        // camera size double while the camera position stays; 3.90 is the start point's doubled x
        // of 4 less the unscaled 0.1 marker offset.
        Assert.Contains("Floor at (0.00, 0.00, 2.00), scale (2.00, 2.00, 2.00)", run.screen);
        Assert.Contains("Camera at (0.00, 5.00, -2.00), camera size 10", run.screen);
        Assert.Contains("Robot VEX Clawbot stands at (3.90, 0.00, 2.00)", run.screen);
    }

    [Fact]
    public void OtherRobotLeavesTheLevelAsItWasAndIsPlacedByItsMarker()
    {
        using var run = new ExampleRun("vexiq vexiqclawbot iqmaze");
        Assert.Contains("Floor at (0.00, 0.00, 1.00), scale (1.00, 1.00, 1.00)", run.screen);
        Assert.Contains("Camera at (0.00, 5.00, -2.00), camera size 5", run.screen);
        // The marker, 0.1 in front of the robot, lands on the start point's parent at (2, 0, 1),
        // which faces along x.
        Assert.Contains("Robot Clawbot IQ stands at (1.90, 0.00, 1.00)", run.screen);
    }

    [Fact]
    public void MissingMarkerFallsBackToTheParent()
    {
        var parent = new GameObject("StartPoint");
        parent.transform.position = new Vector3(3, 0, 1);
        parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        var point = new GameObject("RobotStart");
        point.transform.parent = parent.transform;
        point.transform.localPosition = new Vector3(0.5f, 0, 0);
        // The stub's AddComponent wakes the object at once, so the marker script's Awake runs
        // before markerName is set.
        SPchild_robotmarker start = point.AddComponent<SPchild_robotmarker>();
        start.markerName = "Marker";

        var console = new StringWriter();
        TextWriter output = Console.Out;
        Console.SetOut(console);
        Transform place = start.GetRobotTransform(new GameObject("Robot").transform);
        Console.SetOut(output);

        Assert.Contains("Could not find robot position reference marker", console.ToString());
        // The local (0.5, 0, 0) offset would put the point at (3, 0, 0.5) after the 90 degree
        // turn, so (3, 0, 1) shows that the parent itself was returned.
        Assert.Equal("(3.00, 0.00, 1.00)", place.position.ToString());
        Assert.Equal(parent.transform.rotation.y, place.rotation.y, 4);
    }
}
