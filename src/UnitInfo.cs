using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UnitInfo
{
    public int Price;

	public List<ParameterValue> Parameters;

    [SerializeField] public Dictionary<Stat, int> LevelStas = null;

	/// <summary>
	/// Value is the base parameter plus upgrade step times level, for example 10 + 2 * 3 = 16.
	/// </summary>
	public float this[Stat stat]
	{
		get
		{
            // Every stat is set to level 0 on first use, so a lookup never misses a key.
            if (LevelStas == null)
                InitLevelStas();

			// Throws if the stat is missing from Parameters, since Find then returns null.
			return Parameters.Find(st => st.StatsParameter.Equals(stat)).Value +
				PlayerData.Instance.upgradeData.GetStep(stat) * LevelStas[stat];
		}
    }

    public override string ToString()
    {
        if (LevelStas == null)
            InitLevelStas();

        string s = string.Empty;
        foreach (var param in Parameters)
        {
            s += $"[{param.StatsParameter}]" +
                $" := {param.Value} + {PlayerData.Instance.upgradeData.GetStep(param.StatsParameter)}" +
                $" * {LevelStas[param.StatsParameter]} == {this[param.StatsParameter]} \n";
        }
        return s;
    }

    public void InitLevelStas()
    {
        LevelStas = new Dictionary<Stat, int>();

        foreach (Stat stat in System.Enum.GetValues(typeof(Stat)))
        {
            LevelStas.Add(stat, 0);
        }
    }
}
