using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A lesson of a product table:
// level | SECTION/Lesson | scene | preview | schematic | start points (;) | achievements (,) | robot | description
public class LevelInfo
{
    static LevelInfo _current;

    // Setting the level also makes its first start point, the level's default, current.
    public static LevelInfo current
    {
        get { return _current; }
        set
        {
            _current = value;
            if (value != null) currentStartingPoint = value.startpoints[0];
        }
    }

    public static StartingPoint currentStartingPoint;

    public string name;
    public string description;
    public ImageRef preview;
    public AchievementList achievements;
    // Null when any robot will do.
    public string roboRequired;
    public StartingPoint[] startpoints;
    public Schematic schematic;
    public Scene scene;

    public class StartingPoint
    {
        public string desc;
    }

    public class Schematic
    {
        public ImageRef image;
    }

    public class Scene
    {
        public string name;
        public void Load() { Application.LoadLevel(name); }
    }

    // The level's achievement slugs.
    public class AchievementList : List<string>
    {
        // The slugs resolved against the current session's achievements; null where none matches.
        public List<Achievement> DeRef()
        {
            List<Achievement> all = Session.current.GetAchievements();
            return this.Select(slug => all.FirstOrDefault(a => a.slug == slug)).ToList();
        }
    }

    public LevelInfo(string[] f)
    {
        name = f[1];
        scene = new Scene { name = f[2] };
        preview = new ImageRef(f[3]);
        schematic = new Schematic { image = new ImageRef(f[4]) };
        startpoints = f[5].Split(';').Select(d => new StartingPoint { desc = d.Trim() }).ToArray();
        achievements = new AchievementList();
        achievements.AddRange(f[6].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
        roboRequired = f[7] == "" ? null : f[7];
        description = f[8];
    }
}
