/*
 * Fills one unit card in the picker from its data and turns its price button into the selector for
 * that unit.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UnitPanel : MonoBehaviour {

    public Image IconUnit;
    public Image MyImage;

    public TextMeshProUGUI Price;
    public TextMeshProUGUI Name;


    public UpgradeParameter parameterPrefab;
    public Transform StatsParent;
    public Color ActiveColor;
    public Color DisableColor;

    public GameObject StatsPanel;

    public Button PriceButton;

    UnitData MyInfo;
    public void Set(UnitData info) {
        MyInfo = info;

        PriceButton.onClick.RemoveAllListeners();
        // DeselectAll is added before OnSelect, so a click first clears every card and then marks
        // only this one active.
        PriceButton.onClick.AddListener(UnitPicker.Instance.DeselectAll);
        PriceButton.onClick.AddListener(OnSelect);
        OnDeselect();
        Name.text = info.Name;

        Price.text = $"{MyInfo.ControllerPrefab.Stats.Price} pts ";

        // One UpgradeParameter row is created under StatsParent for each Stat value, reading the
        // prefab's stats.
        foreach (Stat stat in System.Enum.GetValues(typeof(Stat)))
        {
            var param = Instantiate(parameterPrefab, Vector3.zero, Quaternion.identity, StatsParent);                        
            param.Init(stat, info.ControllerPrefab.Stats);
        }

        IconUnit.sprite = MyInfo.sprite;
    }

    public void OnSelect()
    {
        // The picker stores both the prefab and its IDType for the selected unit.
        UnitPicker.Instance.CurrentSelectedUnit = MyInfo.ControllerPrefab;
        UnitPicker.Instance.CurrenSelectUnitIDType = MyInfo.IDType;
        MyImage.color = ActiveColor;
        EventsManager.OnTap();
    }
    public void OnDeselect() {        
        MyImage.color = DisableColor;
    }
    
}
