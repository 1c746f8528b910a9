using System.Collections.Generic;
using UnityEngine;

public class UpgradeTribe : GameScreen
{
    public UpgradePanel PanelPrefab;
    public Transform Content;
    public List<UpgradePanel> Panels;
    /// <summary>
    /// Panels are built for the tribe selected when Init runs, in tribeData order. InitPanels
    /// matches panels to units by that same index.
    /// </summary>
    public override void Init()  
    {
        base.Init();
        Panels = new List<UpgradePanel>();
        PlayerData playerData = PlayerData.Instance;
        foreach (UnitData data in playerData.tribeData[playerData.PlayerTribe])
        {
            Panels.Add(Instantiate(PanelPrefab));
            Panels[Panels.Count - 1].transform.SetParent(Content);
            Panels[Panels.Count - 1].transform.localScale = Vector3.one; 
            Panels[Panels.Count - 1].Init(data);
        }
    }
    /// <summary>
    /// This refreshes existing panels by index. They are built again first when the current tribe
    /// lists another number of units than there are panels.
    /// </summary>
    void InitPanels()
    {
        if (Panels.Count != PlayerData.Instance.tribeData[PlayerData.Instance.PlayerTribe].Count)
        {
            Panels.ForEach(panel => Destroy(panel.gameObject));
            Init();
        }
        int i = 0;
        foreach (UnitData data in PlayerData.Instance.tribeData[PlayerData.Instance.PlayerTribe])
        {
            Panels[i].ReInit(data);
            i++;
        }
    }
    public override void SetScreen(MenuScreen screen)
    {
        base.SetScreen(screen);
        switch (screen)
        {
            case MenuScreen.UpgradesScreen:
                Show();
                // Panels are refreshed on every entry to the upgrades screen, so they reflect the
                // current PlayerTribe's unit data.
                InitPanels();
                break;
            default:
                break;
        }
    }
}
