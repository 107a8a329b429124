using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A robot of the robots table (Resources/Robots).
public class RobotInfo
{
    public string name;
    // The robot's record in the table: robot | name | length | width | wheels
    internal string[] entry;

    public class RobotList : List<RobotInfo>
    {
        public RobotInfo Lookup(string name) { return Find(r => r.name == name); }
    }

    public static RobotList List = ReadList();

    // The robot chosen last on the Robots tab, else Clawbot IQ.
    public static RobotInfo current = List.Lookup(PlayerPrefs.GetString("LastRememberedIQRobot", "Clawbot IQ")) ?? List.Lookup("Clawbot IQ");

    static RobotList ReadList()
    {
        var list = new RobotList();
        list.AddRange(ProductInfo.ReadRecords("Robots").Where(f => f[0] == "robot").Select(f => new RobotInfo { name = f[1], entry = f }));
        return list;
    }
}
