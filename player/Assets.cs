/*
 * Builds every shared game asset in one constructor run: the tribe roster with a unit prefab for
 * each of its four units, one generated level set per tribe, the upgrade step of each stat, the
 * tribe and mission sprites, and the UI prefabs the scenes clone. Tables are read by position:
 * UnitNames, levelNames and Levels by (int)Tribe, UnitStats by unit slot, and stat columns and
 * steps by (int)Stat. So the Tribe and Stat enum orders must match these tables. Every
 * ScriptableObject and unit GameObject also goes into All, which Player.Menu searches when looking
 * up context-menu targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's assets, made anew at every start: the tribes and their unit prefabs, the upgrade steps, one
/// level set per tribe and the UI prefabs. Art is blank: sprites, clips and fonts are named placeholders.
/// </summary>
public class Assets
{
    /// <summary>
    /// Sets how many levels are generated per tribe, and MenuScene copies it into
    /// PlayerData.MaxLevels, so both always agree.
    /// </summary>
    public const int MaxLevels = 10;

    /// <summary>
    /// Each row belongs to one tribe in enum order (Savages, Norsemen, Legion), and each column to
    /// a unit slot 0 to 3.
    /// </summary>
    static readonly string[][] UnitNames =
    {
        new[] { "Spearman", "Hunter", "Shaman", "Chief" },
        new[] { "Axeman", "Raider", "Berserker", "Jarl" },
        new[] { "Legionary", "Archer", "Centurion", "Legate" },
    };

    // Price, Health, Damage, Crit, Armor, Regeneration of the four units of every tribe.
    static readonly float[][] UnitStats =
    {
        new[] { 100f, 100, 10, 0.05f, 0.05f, 0.5f },
        new[] { 150f, 150, 15, 0.1f, 0.05f, 0.5f },
        new[] { 250f, 220, 25, 0.15f, 0.1f, 1 },
        new[] { 400f, 400, 40, 0.2f, 0.15f, 1.5f },
    };

    /// <summary>
    /// Holds only what Asset and Unit make; the UI prefabs built with Ui.Add are not recorded here.
    /// </summary>
    public readonly List<UnityEngine.Object> All = new List<UnityEngine.Object>();
    public readonly TribeData Tribes;
    public readonly UpgradeData Upgrades;
    /// <summary>
    /// Sized 3 for the three Tribe values and indexed by (int)tribe.
    /// </summary>
    public readonly LevelData[] Levels = new LevelData[3];
    public readonly Sprite[] TribeSprites, MissionLogos, Screenshots;
    public readonly LevelButton LevelButton;
    public readonly UpgradePanel UpgradePanel;
    public readonly UnitPanel UnitPanel;
    public readonly Font Font;

    public Assets()
    {
        // The flag stays raised for the whole construction, UI prefabs included, and is lowered
        // only as the last step.
        Engine.MakingAssets = true;
        Tribes = Asset<TribeData>("TribeData");
        Tribes.Tribes = new List<TribeData.UnitsOfTribe>();
        // Sprites are named after the enum names and kept in enum order, so (int)Tribe indexes
        // them.
        TribeSprites = Enum.GetNames(typeof(Tribe)).Select(Ui.Sprite).ToArray();
        MissionLogos = new[] { Ui.Sprite("Logo 1"), Ui.Sprite("Logo 2"), Ui.Sprite("Logo 3") };
        Screenshots = new[] { Ui.Sprite("Screenshot 1"), Ui.Sprite("Screenshot 2") };
        Font = new Font { name = "Placeholder Font", material = new Material { name = "Font Material" } };
        string[] levelNames = { "AborigensLevelData", "BarbariansLevelData", "RomansLevelData" };
        foreach (Tribe tribe in Enum.GetValues(typeof(Tribe)))
        {
            var units = new TribeData.UnitsOfTribe { tribe = tribe, Units = new List<UnitData>() };
            // IDType runs from 1 to 12 across the tribes; Legion's Centurion is 2*4+2+1 = 11. Zero
            // stays free, and Player.Inspect treats 0 as an empty cell.
            for (int i = 0; i < 4; i++)
                units.Units.Add(new UnitData { Name = UnitNames[(int)tribe][i], IDType = (int)tribe * 4 + i + 1, ControllerPrefab = Unit(tribe, UnitNames[(int)tribe][i], UnitStats[i]), sprite = Ui.Sprite(UnitNames[(int)tribe][i]) });
            Tribes.Tribes.Add(units);
            Levels[(int)tribe] = Asset<LevelData>(levelNames[(int)tribe]);
            // The base tribe*4 passed here gets 1 added inside Level, so each tribe's missions use
            // only its own IDs.
            Levels[(int)tribe].levels = Enumerable.Range(0, MaxLevels).Select(level => Level(level, (int)tribe * 4)).ToList();
        }
        Upgrades = Asset<UpgradeData>("UpgradeData");
        Upgrades.Steps = new List<ParameterValue>();
        // Indexed by (int)stat, so the steps go Health 10, Damage 2, Crit 0.01, Armor 0.01 and
        // Regeneration 0.1.
        float[] steps = { 10, 2, 0.01f, 0.01f, 0.1f };
        foreach (Stat stat in Enum.GetValues(typeof(Stat)))
            Upgrades.Steps.Add(new ParameterValue { StatsParameter = stat, Value = steps[(int)stat] });
        LevelButton = MakeLevelButton();
        UpgradePanel = MakeUpgradePanel();
        UnitPanel = MakeUnitPanel();
        Engine.MakingAssets = false;
    }

    /// <summary>
    /// Creates the instance, names it so Player.Menu can match it by name, and records it in All.
    /// </summary>
    T Asset<T>(string name) where T : ScriptableObject, new()
    {
        T asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        All.Add(asset);
        return asset;
    }

    UnitController Unit(Tribe tribe, string name, float[] stats)
    {
        GameObject go = new GameObject(name);
        UnitController unit = go.AddComponent<UnitController>();
        go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        unit.MyTribe = tribe;
        // Column 0 is the price, cut down to an int; stat s is read from column (int)s+1, so
        // Health reads column 1.
        unit.Stats = new UnitInfo { Price = (int)stats[0], Parameters = new List<ParameterValue>() };
        foreach (Stat stat in Enum.GetValues(typeof(Stat)))
            unit.Stats.Parameters.Add(new ParameterValue { StatsParameter = stat, Value = stats[(int)stat + 1] });
        All.Add(go);
        return unit;
    }

    // Mission n puts n units of the tribe in the front rows, the dearer kinds in later missions.
    static LevelInfo Level(int level, int firstId)
    {
        LevelInfo info = new LevelInfo();
        // Level index L places L+1 units. Unit i goes to cell 2+i%4+(i/4)*8, which is columns 2 to
        // 5 of rows 0, 1 and 2, so Units must reach index 19 for L=9. The kind is min(3,(L+i)/4)
        // above the tribe's first ID. For L=0 that gives cell 2 holding the cheapest unit. For
        // L=9, i=3, it gives cell 5 holding the dearest, because (9+3)/4 = 3.
        for (int i = 0; i <= level; i++)
            info.Units[2 + i % 4 + i / 4 * 8] = firstId + 1 + Math.Min(3, (level + i) / 4);
        return info;
    }

    LevelButton MakeLevelButton()
    {
        // A null parent makes the prefab a root object; LockImage is the Lock text's GameObject,
        // not an Image.
        LevelButton prefab = Ui.Add<LevelButton>("Mission", null);
        prefab.button = prefab.gameObject.AddComponent<Button>();
        prefab.img = Ui.Image("Logo", prefab.transform, null);
        prefab.LevelText = Ui.Text("Label", prefab.transform, "");
        prefab.LockImage = Ui.Text("Lock", prefab.transform, "locked").gameObject;
        return prefab;
    }

    /// <summary>
    /// The upgrade row gets step, price and buy controls, while the unit panel's stat row shows
    /// only name and value.
    /// </summary>
    UpgradeParameter MakeRow(string name, bool withPrice)
    {
        UpgradeParameter row = Ui.Add<UpgradeParameter>(name, null);
        row.Name = Ui.Text("Name", row.transform, "");
        row.Value = Ui.Text("Value", row.transform, "");
        if (withPrice)
        {
            row.ValueStep = Ui.Text("Step", row.transform, "");
            row.Price = Ui.Text("Price", row.transform, "");
            row.BuyButton = Ui.Button("Buy", row.transform, "Buy");
        }
        return row;
    }

    UpgradePanel MakeUpgradePanel()
    {
        UpgradePanel panel = Ui.Add<UpgradePanel>("Unit Upgrades", null);
        panel.IconUnit = Ui.Image("Icon", panel.transform, null);
        panel.Name = Ui.Text("Name", panel.transform, "");
        panel.BackParent = Ui.Make("Stats", panel.transform).transform;
        // The row prefab is made as its own root, not as a child of the panel.
        panel.prefabParameter = MakeRow("Upgrade Row", true);
        return panel;
    }

    UnitPanel MakeUnitPanel()
    {
        UnitPanel panel = Ui.Add<UnitPanel>("Unit Panel", null);
        panel.MyImage = panel.gameObject.AddComponent<Image>();
        // Icon, name and price sit under PriceButton, so Player.Describe prints them inside that
        // button's label.
        panel.PriceButton = Ui.Button("Select", panel.transform, null);
        panel.IconUnit = Ui.Image("Icon", panel.PriceButton.transform, null);
        panel.Name = Ui.Text("Name", panel.PriceButton.transform, "");
        panel.Price = Ui.Text("Price", panel.PriceButton.transform, "");
        panel.StatsPanel = Ui.Make("Stats", panel.transform);
        panel.StatsParent = panel.StatsPanel.transform;
        panel.parameterPrefab = MakeRow("Stat Row", false);
        panel.ActiveColor = new Color(1, 0.8f, 0, 1);
        panel.DisableColor = Color.white;
        return panel;
    }
}
