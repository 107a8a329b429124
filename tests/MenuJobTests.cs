/*
 * Clicks through the example's main menu as a user would and checks lines of the screen printed
 * after each command. Each ExampleRun starts its own process with a fresh data folder, and Click
 * finds an item by its text before sending that item's number. Tests of what lasts across starts
 * open a second run on the first run's dataPath only after the first is disposed, because Dispose
 * sends quit and waits for the exit, when the stub's PlayerPrefs writes its file.
 */
using System.IO;
using System.Linq;
using Xunit;

// The main menu's jobs, clicked through as a user would.
public class MenuJobTests
{
    [Fact]
    public void ChoosingASectionAndALessonShowsItsDetails()
    {
        using var run = new ExampleRun();
        run.Click("<SectionButton curriculumSectionNormal1>");
        Assert.Contains("toggle  Move Until Touch", run.screen);
        // The kind prefix picks the toggle: once chosen, the lesson's title also shows as a label,
        // and Item takes the first line that holds the text.
        run.Click("toggle  Maze Challenge");
        Assert.Contains("label   Maze Challenge", run.screen);
        Assert.Contains("label   Use sensors to find the way through the maze.", run.screen);
        Assert.Contains("texture Previews/IQ_Sensing_MazeChallenge", run.screen);
        // AppendLine in ExampleRun ends lines with Environment.NewLine, which is \r\n on Windows;
        // dropping \r lets the label and the star line below it match as one text.
        Assert.Contains("label   Distance Sense (tip: iq-distance-sense)\n      * starStyle off", run.screen.Replace("\r", ""));
        Assert.Contains("label   Current Robot: Clawbot IQ", run.screen);
        Assert.Contains("texture Schematics/IQ_Sensing_MazeChallenge", run.screen);

        // Hovering needs an item number, so Item looks up the achievement's line and the hover
        // command goes through Send.
        run.Send("hover " + run.Item("Distance Sense"));
        Assert.Contains("label   Used a distance sensor to stop near an object.", run.screen);

        run.Click("<SectionButton curriculumSectionNormal5>");
        Assert.Contains("label   Metric Distance Utility", run.screen);
        Assert.Contains("label   No Achievements", run.screen);
    }

    [Fact]
    public void ChosenStartPointIsWhereTheLevelStarts()
    {
        using var run = new ExampleRun();
        run.Click("<SectionButton curriculumSectionNormal1>");
        run.Click("toggle  Maze Challenge");
        Assert.Contains("Choose a starting point:", run.screen);
        run.Click("button  Start 1");
        run.Click("button  Start 2");
        // Start 3 exists, since the next test clicks it after Start 1; its absence after picking
        // Start 2 shows the list of choices has closed.
        Assert.DoesNotContain("button  Start 3", run.screen);
        run.Click("<startButtonStyle>");
        Assert.Contains("Level SENSING/Maze Challenge (IQ_Sensing_MazeChallenge), start point Start 2", run.screen);
    }

    [Fact]
    public void AnotherLessonResetsTheStartPoint()
    {
        using var run = new ExampleRun();
        run.Click("<SectionButton curriculumSectionNormal1>");
        run.Click("toggle  Maze Challenge");
        run.Click("button  Start 1");
        run.Click("button  Start 3");
        // Vacuum has a single start point, shown as a box rather than buttons; returning to Maze
        // Challenge then shows Start 1, not the Start 3 chosen before.
        run.Click("toggle  Vacuum");
        Assert.Contains("label   This challenge has one starting point:", run.screen);
        Assert.Contains("box     Start 1", run.screen);
        run.Click("toggle  Maze Challenge");
        Assert.Contains("button  Start 1", run.screen);
    }

    [Fact]
    public void StartWithAnotherRobotThanTheLessonNeedsWarns()
    {
        // Two runs, since either answer to the warning starts the level: the first switches to the
        // robot the lesson names, the second keeps the current one.
        using (var run = new ExampleRun())
        {
            run.Click("toggle  Arm Control");
            Assert.Contains("label   Please use the Clawbot IQ - Arm Up for this activity", run.screen);
            run.Click("<startButtonStyle>");
            Assert.DoesNotContain("[load level]", run.screen);
            // While the warning is up, no level loads and the start button is drawn disabled.
            Assert.Contains("<startButtonStyle> (disabled)", run.screen);
            run.Click("button  Switch to Clawbot IQ - Arm Up and Start");
            Assert.Contains("Robot Clawbot IQ - Arm Up stands at", run.screen);
        }
        using (var run = new ExampleRun())
        {
            run.Click("toggle  Arm Control");
            run.Click("<startButtonStyle>");
            run.Click("button  Keep Clawbot IQ and Start");
            Assert.Contains("Level MOVEMENT/Arm Control", run.screen);
            Assert.Contains("Robot Clawbot IQ stands at", run.screen);
        }
    }

    [Fact]
    public void TheRobotTheLessonNeedsStartsWithoutWarning()
    {
        using var run = new ExampleRun();
        run.Click("<robotsButtonStyle>");
        run.Click("toggle  Clawbot IQ - Arm Up");
        run.Click("toggle  Arm Control");
        Assert.Contains("label   Current Robot: Clawbot IQ - Arm Up", run.screen);
        run.Click("<startButtonStyle>");
        Assert.Contains("Robot Clawbot IQ - Arm Up stands at", run.screen);
    }

    [Fact]
    public void RobotsTabChoosesAndRemembersTheRobot()
    {
        string prefs;
        using (var run = new ExampleRun())
        {
            run.Click("<robotsButtonStyle>");
            Assert.Contains("toggle  Clawbot IQ [on]", run.screen);
            Assert.Contains("toggle  MATRIX Rover [off]", run.screen);
            run.Click("toggle  VEX Clawbot");
            Assert.Contains("label   VEX Clawbot", run.screen);
            Assert.Contains("Length: 46 cm / Width: 40 cm / Left Wheel: 10.2 cm diameter / Right Wheel: 10.2 cm diameter", run.screen);
            run.Click("<startButtonStyle>");
            Assert.Contains("Level MOVEMENT/First Program", run.screen);
            prefs = Path.Combine(run.dataPath, "PlayerPrefs.txt");
        }
        // The file is read only after Dispose has waited for the process to exit.
        Assert.Contains("LastRememberedIQRobot=VEX Clawbot", File.ReadAllText(prefs));
    }

    [Fact]
    public void OptionsTakeEffectAndLastAcrossStarts()
    {
        string data;
        using (var run = new ExampleRun())
        {
            data = run.dataPath;
            run.Click("<optionsButtonStyle>");
            run.Click("toggle  Enable Sound");
            run.Click("toggle  Prompt User to Login");
            // Medium is the stub's starting quality level; clicking it opens the choices and
            // picking High closes them, so Low is gone from the screen.
            run.Click("button  Medium");
            run.Click("button  High");
            Assert.Contains("toggle  Enable Sound [off]", run.screen);
            Assert.DoesNotContain("button  Low", run.screen);
        }
        using (var run = new ExampleRun(dataPath: data))
        {
            // The saved login option makes the second start open with the Login window, which is
            // cancelled before the options are opened again.
            Assert.Contains("window  Login", run.screen);
            run.Click("button  Cancel");
            run.Click("<optionsButtonStyle>");
            Assert.Contains("toggle  Enable Sound [off]", run.screen);
            Assert.Contains("toggle  Prompt User to Login [on]", run.screen);
            Assert.Contains("button  High", run.screen);
        }
    }

    [Fact]
    public void CampToggleSwitchesTheSectionsAndIsRestoredAtStart()
    {
        string data;
        using (var run = new ExampleRun())
        {
            data = run.dataPath;
            // Hovering the camp toggle shows its tip; clicking it switches to the four camp
            // sections and hides every curriculum section.
            run.Send("hover " + run.Item("CampTip"));
            Assert.Contains("label   Switch to camp", run.screen);
            run.Click("CampTip");
            Assert.Contains("label   Camp Driving Basics", run.screen);
            Assert.Equal(4, run.screen.Split('\n').Count(l => l.Contains("<SectionButton camp")));
            Assert.DoesNotContain("curriculumSection", run.screen);
        }
        using (var run = new ExampleRun(dataPath: data))
        {
            Assert.Contains("label   Camp Driving Basics", run.screen);
            // Clicking again returns to the six curriculum sections.
            run.Click("CampTip");
            Assert.Contains("label   First Program", run.screen);
            Assert.Equal(6, run.screen.Split('\n').Count(l => l.Contains("<SectionButton curriculum")));
        }
    }
}
