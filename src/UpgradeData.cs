/*
 * Stores the per-level increase for each stat, which UnitInfo multiplies by that stat's upgrade
 * level.
 */
using System.Collections.Generic;
using UnityEngine;

//Created a new object that can be added to the asset menu
[CreateAssetMenu(menuName = "ScriptabeleObject/Data/UpgradeData", order = 501)]
public class UpgradeData : ScriptableObject
{
    public List<ParameterValue> Steps;

    public int PriceStep = 5;
    public int StratPrice = 20;

    public int MaxUpgradeLevel = 50;

    public float GetStep(Stat statType)
    {
        // Returns the Value of the first Steps entry that matches the stat.
        return Steps.Find(param => param.StatsParameter == statType).Value;
    }
}


[System.Serializable]
public class ParameterValue
{
    public Stat StatsParameter;
    public float Value;

    public override string ToString()
    {
        return $"[{StatsParameter}]:= {Value}";
    }
}
