/*
 * Holds a unit's price and base stats and computes each stat with the player's upgrades applied.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UnitInfo
{
    public int Price;

	public List<ParameterValue> Parameters;

    [SerializeField] public Dictionary<Stat, int> LevelStats = null;

	public float this[Stat stat]
	{
		get
		{
            if (LevelStats == null)
                InitLevelStats();

			// A stat is its base value plus the upgrade step times its level, for example 100 + 5
			// x 3 = 115.
			return Parameters.Find(st => st.StatsParameter.Equals(stat)).Value +
				PlayerData.Instance.upgradeData.GetStep(stat) * LevelStats[stat];
		}
    }

    public override string ToString()
    {
        if (LevelStats == null)
            InitLevelStats();

        string s = string.Empty;
        foreach (var param in Parameters)
        {
            s += $"[{param.StatsParameter}]" +
                $" := {param.Value} + {PlayerData.Instance.upgradeData.GetStep(param.StatsParameter)}" +
                $" * {LevelStats[param.StatsParameter]} == {this[param.StatsParameter]} \n";
        }
        return s;
    }

    public void InitLevelStats()
    {
        // Every Stat value starts at level 0, so a unit without upgrades reads only its base
        // values.
        LevelStats = new Dictionary<Stat, int>();

        foreach (Stat stat in System.Enum.GetValues(typeof(Stat)))
        {
            LevelStats.Add(stat, 0);
        }
    }
}
