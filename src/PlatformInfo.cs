/*
 * Pairs the menu's platform names with TPlatformType values; current starts as the VEXIQ entry.
 */
using System.Collections.Generic;

public class PlatformInfo
{
    public string name;
    public TPlatformType id;

    public class PlatformList : List<PlatformInfo>
    {
        /// <summary>
        /// Gives null when no entry has that name.
        /// </summary>
        public PlatformInfo Lookup(string name) { return Find(p => p.name == name); }
    }

    public static PlatformList List = new PlatformList
    {
        new PlatformInfo { name = "NXT", id = TPlatformType.NXT },
        new PlatformInfo { name = "EV3", id = TPlatformType.EV3 },
        new PlatformInfo { name = "Computer", id = TPlatformType.Computer },
        new PlatformInfo { name = "VEXJava", id = TPlatformType.VEXJava },
        new PlatformInfo { name = "VEXIQ", id = TPlatformType.VEXIQ },
    };

    /// <summary>
    /// Static initializers run in text order, so List is already filled when this lookup reads it.
    /// </summary>
    public static PlatformInfo current = List.Lookup("VEXIQ");
}
