/*
 * Drives full example runs through ExampleRun, each fed a temporary records file whose lines
 * declare users ('user name password'), earned badges ('badge user slug') and offered downloads
 * ('download version url'). SignIn fills the login window by item index. Each test then clicks,
 * types and asserts on the text in run.screen, and disposes its run when it ends.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Sessions: login, badges, PDF, admin clear and the update notice, with the CS2N stand-in's records.
public class SessionTests
{
    /// <summary>
    /// Returns the path of a new temporary file holding one record per line; the file stays on
    /// disk, so a test can append records to it later.
    /// </summary>
    static string Records(params string[] lines)
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, lines);
        return file;
    }

    static void SignIn(ExampleRun run, string user, string password, string button)
    {
        run.Click("<loginButtonStyle>");
        run.Send("type " + run.Item("field") + " " + user);
        // The password field has no text of its own, so it is found as the item right after its
        // label.
        run.Send("type " + (run.Item("label   Password:") + 1) + " " + password);
        run.Click("button  " + button);
    }

    [Fact]
    public void LocalUserLogsInAndOutToAGuest()
    {
        using var run = new ExampleRun();
        run.Click("<loginButtonStyle>");
        Assert.Contains("window  Login", run.screen);
        // While the login window is open, the options toggle shows as off and disabled.
        Assert.Contains("<optionsButtonStyle> [off] (disabled)", run.screen);
        // An empty user name is refused and the window stays open.
        run.Click("button  Local user");
        Assert.Contains("label   Please enter a user name", run.screen);
        Assert.Contains("window  Login", run.screen);

        run.Send("type " + run.Item("field") + " ann");
        run.Click("button  Local user");
        Assert.DoesNotContain("window  Login", run.screen);
        Assert.Contains("<logoutButtonStyle>", run.screen);
        Assert.True(File.Exists(Path.Combine(run.dataPath, "users", "ann.txt")));

        run.Click("<logoutButtonStyle>");
        Assert.Contains("<loginButtonStyle>", run.screen);
    }

    [Fact]
    public void Cs2nRefusesAWrongPassword()
    {
        using var run = new ExampleRun(cs2nData: Records("user ann secret"));
        SignIn(run, "ann", "wrong", "Sign in to CS2N");
        Assert.Contains("label   CS2N refused that user name or password", run.screen);
        Assert.Contains("window  Login", run.screen);
        // Only the password is retyped, because the user name field still holds the earlier entry.
        run.Send("type " + (run.Item("label   Password:") + 1) + " secret");
        run.Click("button  Sign in to CS2N");
        Assert.Contains("<logoutButtonStyle>", run.screen);
    }

    [Fact]
    public void BadgesTabShowsPassedAchievementsAndWritesAPdf()
    {
        string[] slugs = { "iq-first-program", "iq-straight-shooter", "iq-sharp-turner", "iq-arm-master", "iq-touch-sense", "iq-gyro-spin" };
        using var run = new ExampleRun(cs2nData: Records(new[] { "user ann secret" }.Concat(slugs.Select(s => "badge ann " + s)).ToArray()));
        SignIn(run, "ann", "secret", "Sign in to CS2N");
        // Carriage returns are removed so that the label and its star line match with a plain
        // newline on any platform.
        Assert.Contains("label   First Program (tip: iq-first-program)\n      * starStyle on", run.screen.Replace("\r", ""));
        run.Click("<badgesButtonStyle>");
        foreach (string slug in slugs)
            Assert.Contains("(image Icons/" + slug + ") (tip: " + slug + ")", run.screen);
        // A badge with no record line stays hidden.
        Assert.DoesNotContain("iq-loop-runner", run.screen);

        run.Send("hover " + run.Item("Gyro Spinner"));
        Assert.Contains("label   Turned to an exact angle with the gyro sensor.", run.screen);

        run.Click("button  Create PDF");
        string pdf = Path.Combine(run.dataPath, "Achievements.pdf");
        Assert.Contains("PDF saved to " + pdf, run.screen);
        // A written PDF file begins with the %PDF header.
        Assert.StartsWith("%PDF", File.ReadAllText(pdf));
    }

    [Fact]
    public void RefreshAsksTheServiceAtMostOnceASecond()
    {
        string records = Records("user ann secret");
        using var run = new ExampleRun(cs2nData: records);
        SignIn(run, "ann", "secret", "Sign in to CS2N");
        run.Click("<badgesButtonStyle>");
        Assert.DoesNotContain("(image Icons/", run.screen);

        File.AppendAllText(records, "badge ann iq-first-program\n");
        run.Click("Refresh");
        Assert.Contains("(tip: iq-first-program)", run.screen);

        File.AppendAllText(records, "badge ann iq-gyro-spin\n");
        run.Click("Refresh");
        // A second refresh within one second does not read the records again, so the badge just
        // appended is still missing.
        Assert.DoesNotContain("(tip: iq-gyro-spin)", run.screen);
        // Waiting 1.2 seconds passes the one-second limit, so the next refresh reads the file
        // again.
        run.Send("wait 1.2");
        run.Click("Refresh");
        Assert.Contains("(tip: iq-gyro-spin)", run.screen);
    }

    [Fact]
    public void AdminPasswordClearsLocalUsers()
    {
        using var run = new ExampleRun();
        SignIn(run, "ann", "", "Local user");
        run.Click("<optionsButtonStyle>");
        run.Click("button  Clear Users");
        Assert.Contains("window  Enter admin password", run.screen);
        run.Send("type " + run.Item("field") + " guess");
        run.Click("button  OK");
        Assert.Contains("label   Incorrect password", run.screen);
        // OK on the error only closes the prompt, and reopening it must show no stale error.
        run.Click("button  OK");
        Assert.DoesNotContain("Enter admin password", run.screen);

        run.Click("button  Clear Users");
        Assert.DoesNotContain("Incorrect password", run.screen);
        // Reads the private static password field through reflection so the test stays correct if
        // its value changes.
        string password = (string)typeof(MainMenu).GetField("ADMIN_PASSWORD", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        run.Send("type " + run.Item("field") + " " + password);
        run.Click("button  OK");
        Assert.Contains("label   All users have been deleted", run.screen);
        // Clearing deletes the whole users directory, not just the files in it.
        Assert.False(Directory.Exists(Path.Combine(run.dataPath, "users")));
    }

    [Fact]
    public void UpdateNoticeShowsOnlyANewerVersion()
    {
        using (var run = new ExampleRun(cs2nData: Records("user ann secret", "download 1.0.0 http://localhost/old.zip", "download 2.0.0 http://localhost/new.zip")))
        {
            SignIn(run, "ann", "secret", "Sign in to CS2N");
            // An empty command gives the run one more step before the notice is checked.
            run.Send("");
            Assert.Contains("label   Version 2.0.0 is available", run.screen);
            run.Click("button  Download");
            // Of the two offers, the one with the higher version is the one linked.
            Assert.Contains("[open url] http://localhost/new.zip", run.screen);
        }
        using (var run = new ExampleRun(cs2nData: Records("user ann secret", "download 1.0.0 http://localhost/old.zip")))
        {
            SignIn(run, "ann", "secret", "Sign in to CS2N");
            run.Send("");
            // Only 1.0.0 is offered here, and the run does not treat it as newer, so no notice
            // appears.
            Assert.DoesNotContain("is available", run.screen);
        }
    }
}
