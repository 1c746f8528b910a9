/*
 * Editor asset that holds each level's enemy layout as a 64-slot integer grid, with context-menu
 * tools that reorder or rewrite the layouts.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptabeleObject/Data/LevelData", order = 503)]
public class LevelData : ScriptableObject
{
    public List<LevelInfo> levels;

    [ContextMenu("ShuffleLevels")]
    void ShuffleLevels()
    {
        List<LevelInfo> list = new List<LevelInfo>();
        while (levels.Count > 0)
        {
            // Each pass moves one randomly drawn level from the old list to the new one until the
            // old list is empty.
            list.Add(levels[Random.Range(0, levels.Count)]);
            levels.Remove(list[list.Count - 1]);
        }

        levels = list;
    }

    [ContextMenu("ConvertToRamans")]
    void ConvertToBarbarians()
    {
        foreach (var level in levels)
        {
            int i = 0;
            foreach (var unit in level.Units)
            {
                // Zero entries stay zero, and every other value is raised by 4, so 2 becomes 6.
                if (unit != 0)
                {
                    level.Units[i] += 4;
                }

                i++;
            }
        }
    }
}

/// <summary>
/// Information about enemies in level
/// </summary>
[System.Serializable]
public class LevelInfo
{
    public int[] Units = new int[64];
}
