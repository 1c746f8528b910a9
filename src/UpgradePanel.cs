/*
 * Shows one unit's icon, name and a row of UpgradeParameter controls, one per entry in its
 * ControllerPrefab stats. Init instantiates the rows under BackParent and appends them to
 * Parameters; ReInit only rebinds existing rows by position, so Parameters must already hold at
 * least as many rows as the unit has parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UpgradePanel : MonoBehaviour
{
    public Image IconUnit;
    public TextMeshProUGUI Name;
    public UpgradeParameter prefabParameter;
    public Transform BackParent;
    public List<UpgradeParameter> Parameters;
    public void Init(UnitData unitData)
    {
        IconUnit.sprite = unitData.sprite;
        Name.text = unitData.Name;
        foreach (var parameter in unitData.ControllerPrefab.Stats.Parameters)
        {
            var up = Instantiate(prefabParameter);
            up.transform.SetParent(BackParent);
            // Reparenting can change the local scale, so it is reset to one.
            up.transform.localScale = Vector3.one;
            up.Init(parameter.StatsParameter, unitData.ControllerPrefab.Stats);
            Parameters.Add(up);
        }
    }
    public void ReInit(UnitData unitData)
    {
        IconUnit.sprite = unitData.sprite;
        Name.text = unitData.Name;
        Debug.Log(PlayerData.Instance.PlayerTribe);
        int i = 0;
        foreach (var parameter in unitData.ControllerPrefab.Stats.Parameters)
        {
            Parameters[i].Init(parameter.StatsParameter, unitData.ControllerPrefab.Stats);
            i++;
        }
    }
}
