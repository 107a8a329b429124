using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// A user kept on this machine: a file named after the user under Application.persistentDataPath/users,
// holding the slugs of the achievements that user has passed, one a line.
public class LocalSession : Session
{
    public string userName;
    List<string> passed;

    static string folder { get { return Path.Combine(Application.persistentDataPath, "users"); } }

    public LocalSession(string userName)
    {
        this.userName = userName;
        string file = Path.Combine(folder, userName + ".txt");
        Directory.CreateDirectory(folder);
        if (!File.Exists(file)) File.WriteAllText(file, "");
        passed = File.ReadAllLines(file).Select(l => l.Trim()).ToList();
    }

    public override bool IsOnline() { return true; }

    protected override bool HasPassed(string slug) { return passed.Contains(slug); }

    // Deletes every local user.
    public static void ClearUsers()
    {
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }
}
