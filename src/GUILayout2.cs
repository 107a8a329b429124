using System;
using System.Collections.Generic;
using UnityEngine;

public static class GUILayout2
{
    // A grid of toggles, xCount to a row, one for each item; true when another item was picked.
    public static bool ListSelectionGrid<T>(ref T selected, IList<T> list, int xCount, GUIStyle style, Func<T, GUIContent> content)
    {
        bool changed = false;
        GUILayout.BeginVertical();
        for (int i = 0; i < list.Count; i++)
        {
            if (i % xCount == 0) GUILayout.BeginHorizontal();

            bool isSelected = Equals(list[i], selected);
            if (GUILayout.Toggle(isSelected, content(list[i]), style) && !isSelected)
            {
                selected = list[i];
                changed = true;
            }

            if (i % xCount == xCount - 1 || i == list.Count - 1) GUILayout.EndHorizontal();
        }
        GUILayout.EndVertical();
        return changed;
    }
}
