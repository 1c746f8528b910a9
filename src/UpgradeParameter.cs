/*
 * One upgradeable stat row: it shows the stat's current value, the per-level step and the next
 * price, and buys a level on click. Init binds the stat and UnitInfo, makes sure LevelStats
 * exists, and subscribes UpdateValues to PlayerData.OnGoldChanged so affordability refreshes
 * whenever gold changes; OnDestroy removes that subscription.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeParameter : MonoBehaviour
{
    public Stat stat;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Value;
    public TextMeshProUGUI ValueStep;
    public TextMeshProUGUI Price;
    UnitInfo unitInfo;
    public Button BuyButton;
    public void Init(Stat takedStat, UnitInfo TakedUnitInfo)
    {
        stat = takedStat;
        unitInfo = TakedUnitInfo;
        if (unitInfo.LevelStats == null)
            unitInfo.InitLevelStats();
        Name.text = stat == Stat.Crit ? "Crit  Chance" : stat.ToString();
        // Removing before adding keeps repeated Init calls, such as those from ReInit, from
        // registering the handler more than once.
        PlayerData.OnGoldChanged -= UpdateValues;
        PlayerData.OnGoldChanged += UpdateValues;
        UpdateValues();
        if (BuyButton)
        {
            
            BuyButton.onClick.RemoveAllListeners();
            BuyButton.onClick.AddListener(() => {
                // Price grows linearly with level as StratPrice + level × PriceStep; with a start
                // of 100, a step of 50 and level 2, the price is 200.
                int currentPrice = PlayerData.Instance.upgradeData.StratPrice + unitInfo.LevelStats[stat] * PlayerData.Instance.upgradeData.PriceStep;
                PlayerData.Instance.Gold -= currentPrice;
                unitInfo.LevelStats[stat]++;
                EventsManager.OnTap.Invoke();
                UpdateValues();
            });
        }
    }
    private void OnDestroy()
    {
        PlayerData.OnGoldChanged -= UpdateValues;
    }
    void UpdateValues()
    {
        PlayerData instance = PlayerData.Instance;
        UpgradeData upgradeData = instance.upgradeData;
        // Crit and Armor are stored as fractions and shown as percentages, so 0.15 displays as
        // 15%.
        bool isPercent = (stat == Stat.Crit || stat == Stat.Armor);
        if (BuyButton)
        {
            // The buy button disappears once the stat reaches MaxUpgradeLevel.
            BuyButton.gameObject.SetActive((unitInfo.LevelStats[stat] < PlayerData.Instance.upgradeData.MaxUpgradeLevel));
        }
        if (Value)
        {
            if(stat == Stat.Regeneration)
            {
                // Regeneration keeps one decimal place; other stats are rounded to whole numbers.
                Value.text = string.Format("{0:0.0}{1}", (isPercent ? unitInfo[stat] * 100 : unitInfo[stat]), isPercent ? "%" : string.Empty);
            }
            else
            {
                Value.text = string.Format("{0:0}{1}", (isPercent ? unitInfo[stat] * 100 : unitInfo[stat]), isPercent ? "%" : string.Empty);
            }
            
        }
        if (ValueStep)
        {
            ValueStep.text = string.Format("+{0}{1}", (isPercent ? upgradeData.GetStep(stat) * 100 : upgradeData.GetStep(stat)), isPercent ? "%" : string.Empty);
        }
        if (Price)
        {
            int currentPrice = PlayerData.Instance.upgradeData.StratPrice + unitInfo.LevelStats[stat] * PlayerData.Instance.upgradeData.PriceStep;
            // A row with Price assigned must also have BuyButton set, because its interactable
            // flag is written here.
            BuyButton.interactable = PlayerData.Instance.HaveGold(currentPrice);
            Price.text = string.Format("{0}", currentPrice);
        }
    }
}
