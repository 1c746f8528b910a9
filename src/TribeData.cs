/*
 * Maps each tribe to its list of unit data. Init must run before either indexer is used, because
 * the lookup dictionary is built only there.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(menuName = "ScriptabeleObject/Data/TribeData", order = 502)]
public class TribeData : ScriptableObject
{

    public List<UnitsOfTribe> Tribes;

    private Dictionary<Tribe, List<UnitData>> TribesHash;

    public void Init()
    {
        if (TribesHash == null)
        {
            TribesHash = new Dictionary<Tribe, List<UnitData>>();
        }

        foreach (var tribe in Tribes)
        {
            if (!TribesHash.ContainsKey(tribe.tribe))
            {
                // A tribe that appears twice keeps its first list, and calling Init again adds
                // nothing that is already present.
                TribesHash.Add(tribe.tribe, tribe.Units);
            }
        }
        Debug.Log("TribeData Inited");
    }

    public List<UnitData> this[Tribe tribe]
    {
        get
        {
            return TribesHash[tribe];
        }
    }

    public UnitData this[Tribe tribe, int ID]
    {
        get
        {
            // Returns null when no unit of the tribe has this IDType; an unknown tribe throws from
            // the dictionary lookup.
            return TribesHash[tribe].Find(data => data.IDType == ID);
        }
    }

    [ContextMenu("InitID")]
    void InitID()
    {
        int i = 1;
        foreach (var tribe in Tribes)
        {
            foreach (var unitData in tribe.Units)
            {
                // IDs run on across tribes starting from 1, so tribes of 3 and 2 units get IDs 1
                // to 3 and 4 to 5.
                unitData.IDType = i;
                i++;
            }
        }
    }

    [System.Serializable]
    public class UnitsOfTribe
    {
        public Tribe tribe;
        public List<UnitData> Units;
    }
}



[System.Serializable]
public class UnitData
{
    public string Name;
    public int IDType;

    public UnitController ControllerPrefab;

    public Sprite sprite;


}
