using UnityEngine;

public class Cell : MonoBehaviour
{
    public UnitController unit;

    public bool isFree = true;

    public int UnitIDType;

    private void OnMouseDown()
    {
        if (isFree)
        {
            if (UnitPicker.Instance.canAddToField)
                InstantiateUnit();
        }
        else
        {
            // Clear leaves UnitIDType unchanged, so this check still compares against the removed
            // unit's type. Clicking with that same type selected only empties the cell; another
            // type is placed only when the points, with the refund, cover it.
            Clear();
            if (UnitIDType != UnitPicker.Instance.CurrenSelectUnitIDType && UnitPicker.Instance.canAddToField)
                InstantiateUnit();
        }
    }

    public void InstantiateUnit()
    {
        unit = Instantiate(UnitPicker.Instance.CurrentSelectedUnit);
        UnitIDType = UnitPicker.Instance.CurrenSelectUnitIDType;
        unit.MyIDType = UnitIDType;
        unit.Init();
        unit.transform.position = transform.position;
        unit.transform.rotation = Quaternion.LookRotation(transform.up, -transform.forward);
        // Requires the unit's tribe and the selected IDType to both be listed in tribeData.
        unit.name = PlayerData.Instance.tribeData.Tribes
            .Find(t => t.tribe == unit.MyTribe)
            .Units.Find(u => u.IDType == UnitPicker.Instance.CurrenSelectUnitIDType)
            .Name;
        UnitPicker.Instance.AddUnit(unit);
        isFree = false;
    }

    public void InitUnit()
    {
        if (unit)
        {
            unit.GoToBattle();
        }
    }

    public void Clear()
    {
        if (unit)
        {
            UnitPicker.Instance.RemoveUnit(unit);
            Destroy(unit.gameObject);
            unit = null;
            isFree = true;
        }
    }

}
