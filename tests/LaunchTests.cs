using Xunit;

// Launch options (RBC) with the platforms and the product tables.
public class LaunchTests
{
    [Fact]
    public void LaunchOptionsStartTheLessonAtTheStartPoint()
    {
        using var run = new ExampleRun("ev3 ev3botcolorfront ev3mazechallenge sp2");
        Assert.Contains("[load level] EV3_Sensing_MazeChallenge", run.screen);
        Assert.Contains("Level SENSING/Maze Challenge (EV3_Sensing_MazeChallenge), start point Start 2", run.screen);
        Assert.Contains("Robot EV3 - Color Front stands at", run.screen);
    }

    [Fact]
    public void LessonMissingFromTheTableKeepsTheMenu()
    {
        using var run = new ExampleRun("ev3 iqturnright");
        Assert.Contains("Could not find level called SENSING/Turn Right", run.screen);
        Assert.DoesNotContain("[load level]", run.screen);
        Assert.DoesNotContain("[error]", run.screen);
        Assert.Contains("label   First Program", run.screen);
    }

    [Fact]
    public void StartPointOutOfRangeStartsAtTheFirst()
    {
        using var run = new ExampleRun("vexiq iqmaze sp9");
        Assert.Contains("Invalid start point for this level", run.screen);
        Assert.Contains("Level SENSING/Maze Challenge (IQ_Sensing_MazeChallenge), start point Start 1", run.screen);
    }

    [Fact]
    public void WithoutARobotTheDefaultFollowsBinderDatasPlatform()
    {
        // BinderData hands in no platform, so an EV3 lesson still starts with Clawbot IQ.
        using var run = new ExampleRun("ev3 ev3firstprogram");
        Assert.Contains("Robot Clawbot IQ stands at", run.screen);
    }

    [Fact]
    public void PlatformAloneShowsItsOwnProduct()
    {
        using var run = new ExampleRun("-ev3");
        Assert.Contains("label   EV3 Robot Lessons", run.screen);
        Assert.Contains("toggle  85 cm Challenge", run.screen);
        Assert.DoesNotContain("50 cm Challenge", run.screen);
        // No REMOTE CONTROL section: the fifth curriculum art entry is skipped on LegoV1, and there is
        // no camp toggle.
        Assert.Contains("<SectionButton curriculumSectionNormal5>", run.screen);
        Assert.DoesNotContain("curriculumSectionNormal4", run.screen);
        Assert.DoesNotContain("CampTip", run.screen);
    }
}
