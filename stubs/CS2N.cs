// Stand-in for the CS2N online service (sign-in, badges, downloads); not the real service. Its records
// are a plain text file named by the environment variable CS2N_DATA (none: no users, no badges, no
// downloads), one record a line:
//   user <name> <password>
//   badge <user name> <achievement slug>
//   download <version> <url>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class CS2N : Session
{
    public static bool showBadges = true;

    public class Download
    {
        public Version version;
        public string url;
    }

    public string userName;
    List<string> badges;

    CS2N(string userName)
    {
        this.userName = userName;
        Refresh(null);
    }

    static IEnumerable<string[]> Records(string kind)
    {
        string file = Environment.GetEnvironmentVariable("CS2N_DATA");
        if (string.IsNullOrEmpty(file) || !File.Exists(file))
            return new string[0][];
        return File.ReadAllLines(file)
                   .Select(l => l.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries))
                   .Where(r => r.Length == 3 && r[0] == kind);
    }

    // Signs in a user whose name and password the records hold; any other is refused (null).
    public static CS2N SignIn(string userName, string password)
    {
        return Records("user").Any(r => r[1] == userName && r[2] == password) ? new CS2N(userName) : null;
    }

    public override bool IsOnline() { return true; }

    protected override bool HasPassed(string slug) { return badges.Contains(slug); }

    // Reads this user's badges from the records again, then calls back if given a callback.
    public void Refresh(Action callback)
    {
        badges = Records("badge").Where(r => r[1] == userName).Select(r => r[2]).ToList();
        if (callback != null) callback();
    }

    // Calls back with the downloads, newest first, when the service holds any.
    public void ListVersions(Action<Download[]> callback)
    {
        Download[] downloads = Records("download")
            .Select(r => new Download { version = new Version(r[1]), url = r[2] })
            .OrderByDescending(d => d.version).ToArray();
        if (downloads.Length > 0) callback(downloads);
    }

    public void GetDownloadUrl(Download download, Action<string> callback)
    {
        callback(download.url);
    }
}
