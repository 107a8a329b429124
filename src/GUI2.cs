using System;
using System.Linq;
using UnityEngine;

// Drop-down lists: a button shows the choice and opens the list; a click in the list picks an entry
// and closes it.
public static class GUI2
{
    static int openComboId = -1;

    public static int ComboBox(Rect rect, int selected, GUIContent buttonContent, GUIContent[] listContent,
                               GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle)
    {
        int id = GUIUtility.GetControlID(FocusType.Passive);

        if (GUI.Button(rect, buttonContent, buttonStyle))
            openComboId = openComboId == id ? -1 : id;

        if (openComboId != id)
            return selected;

        GUI.Box(rect, GUIContent.none, boxStyle);
        for (int i = 0; i < listContent.Length; i++)
        {
            if (GUI.Button(rect, listContent[i], listStyle))
            {
                openComboId = -1;
                return i;
            }
        }
        return selected;
    }

    // A drop-down over a list of items; true when another item was picked.
    public static bool ListComboBox<T>(Rect rect, ref T selected, T[] list, GUIStyle buttonStyle, GUIStyle boxStyle,
                                       GUIStyle listStyle, Func<T, GUIContent> content)
    {
        int index = Array.IndexOf(list, selected);
        int chosen = ComboBox(rect, index, content(selected), list.Select(content).ToArray(), buttonStyle, boxStyle, listStyle);
        if (chosen == index)
            return false;
        selected = list[chosen];
        return true;
    }
}
