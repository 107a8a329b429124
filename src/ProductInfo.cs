using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A product table (Resources/Tables/vex or Tables/lego): the product's name and version, its
// achievements and its lessons.
public class ProductInfo
{
    public static ProductInfo current;

    public string name;
    public Version version;
    public List<Achievement> achievements = new List<Achievement>();
    public LevelList levels = new LevelList();

    public class LevelList : List<LevelInfo>
    {
        public LevelInfo Lookup(string name) { return Find(l => l.name == name); }
    }

    static Dictionary<string, ProductInfo> read = new Dictionary<string, ProductInfo>();

    // A table is read once, so the levels of a product stay the same objects.
    public static ProductInfo ReadFromResource(string path)
    {
        if (read.ContainsKey(path))
            return read[path];
        var product = read[path] = new ProductInfo();
        foreach (string[] f in ReadRecords(path))
        {
            switch (f[0])
            {
                case "product":
                    product.name = f[1];
                    product.version = new Version(f[2]);
                    break;
                case "achievement":
                    product.achievements.Add(new Achievement { slug = f[1], name = f[2], icon = new ImageRef(f[3]), description = f[4] });
                    break;
                case "level":
                    product.levels.Add(new LevelInfo(f));
                    break;
            }
        }
        return product;
    }

    // The records of a table: one a line, fields separated by '|'; '#' starts a comment line.
    internal static IEnumerable<string[]> ReadRecords(string path)
    {
        return Resources.Load<TextAsset>(path).text.Split('\n')
                        .Select(l => l.Trim())
                        .Where(l => l != "" && !l.StartsWith("#"))
                        .Select(l => l.Split('|').Select(f => f.Trim()).ToArray());
    }
}
