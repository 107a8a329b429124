/*
 * Parses a robots-table entry into a flat size box and a list of wheels. Numbers are read with the
 * invariant culture, so a decimal point is expected whatever the machine's locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace RobotInterface
{
    // A robot's size (metres) and wheels, from its entry in the robots table.
    public class RobotStats
    {
        public class Wheel
        {
            public string name;
            public float radius;
        }

        public RobotInfo info;
        public Bounds bounds;
        public List<Wheel> wheels;

        public RobotStats(RobotInfo info)
        {
            this.info = info;
            float length = float.Parse(info.entry[2], CultureInfo.InvariantCulture);
            float width = float.Parse(info.entry[3], CultureInfo.InvariantCulture);
            // The box is centred at the origin with width along x, length along z and no height.
            bounds = new Bounds(Vector3.zero, new Vector3(width, 0, length));
            // The wheels field holds comma-separated name:radius pairs: "left:0.05, right:0.05"
            // gives two wheels of radius 0.05. A pair without ':' throws.
            wheels = info.entry[4].Split(',').Select(w => w.Split(':')).Select(w => new Wheel
            {
                name = w[0].Trim(),
                radius = float.Parse(w[1], CultureInfo.InvariantCulture)
            }).ToList();
        }
    }
}
