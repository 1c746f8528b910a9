/*
 * Keeps the attached TextMeshProUGUI showing the player's gold: it writes the current value in
 * Awake, then each value sent by PlayerData.OnGoldChange until the object is destroyed.
 */
using TMPro;
using UnityEngine;

public class OnGoldChangedText : MonoBehaviour
{
    private TextMeshProUGUI TextValue;
    private void Awake()
    {
        TextValue = GetComponent<TextMeshProUGUI>();
        PlayerData.OnGoldChange += GoldChange;
        TextValue.text = PlayerData.Instance.Gold.ToString();
    }
    private void OnDestroy()
    {
        PlayerData.OnGoldChange -= GoldChange;
    }
    void GoldChange(int gold)
    {
        TextValue.text = gold.ToString();
    }
}
