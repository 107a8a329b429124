using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Builds the scenes as the engine would load them: the menu, and a level when a lesson starts.
public static class Scene
{
    static Texture2D Blank(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    public static MainMenu BuildMenu()
    {
        var preview = new GameObject("RobotPreview").AddComponent<RobotPreview>();

        // Components wake when the object becomes active, after the scene's values are set.
        var menuObject = new GameObject("MainMenu");
        menuObject.SetActive(false);
        menuObject.AddComponent<GUITexture>();
        menuObject.AddComponent<LoginGUI>();
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menuObject.AddComponent<PDFGeneration>();
        menuObject.AddComponent<RBC>();

        menu.robotPreview = preview;
        menu.skin = new GUISkin();
        menu.campSkin = new GUISkin();

        // As the engine fills serialized fields: a style the scene leaves unset is a new style named
        // after the field, and the art is blank placeholders.
        foreach (FieldInfo field in typeof(MainMenu).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(GUIStyle) && field.GetValue(menu) == null)
                field.SetValue(menu, new GUIStyle { name = field.Name });
            else if (field.FieldType == typeof(Texture2D))
                field.SetValue(menu, Blank(field.Name));
            else if (field.FieldType == typeof(Texture2D[]))
            {
                int count = field.Name.StartsWith("curriculum") ? 6 : field.Name.StartsWith("camp") ? 4 : 3;
                field.SetValue(menu, Enumerable.Range(0, count).Select(i => Blank(field.Name + i)).ToArray());
            }
        }

        menuObject.SetActive(true);
        return menu;
    }

    // A level root with a few children (one a camera) and a start point, where the current robot is
    // placed.
    public static void BuildLevel(string sceneName)
    {
        var root = new GameObject(sceneName);
        root.SetActive(false);
        Child(root, "Floor", new Vector3(0, 0, 1));
        Child(root, "Ramp", new Vector3(1, 0.5f, 2));
        Child(root, "Camera", new Vector3(0, 5, -2)).AddComponent<Camera>();
        GameObject startParent = Child(root, "StartPoint", new Vector3(2, 0, 1));
        startParent.transform.rotation = Quaternion.Euler(0, 90, 0);
        SPchild_robotmarker startPoint = Child(startParent, "RobotStart", Vector3.zero).AddComponent<SPchild_robotmarker>();
        startPoint.markerName = "Marker";
        root.AddComponent<RescaleLevelForRobots>();
        root.SetActive(true);

        var robot = new GameObject(RobotInfo.current.name);
        Child(robot, "Marker", new Vector3(0, 0, 0.1f));
        Transform place = startPoint.GetRobotTransform(robot.transform);
        robot.transform.position = place.position;
        robot.transform.rotation = place.rotation;

        Console.WriteLine("Level " + LevelInfo.current.name + " (" + sceneName + "), start point " + LevelInfo.currentStartingPoint.desc);
        foreach (Transform child in root.transform)
            Console.WriteLine("  " + child.name + " at " + child.position
                              + (child.camera ? ", camera size " + child.camera.orthographicSize : ", scale " + child.localScale));
        Console.WriteLine("Robot " + robot.name + " stands at " + robot.transform.position);
    }
}
