/*
 * Shows a gold reward and, on click, requests an incentivized ad from MIBEVO_Show; the
 * IncentivizedComplited event then calls GiveReward, which adds the reward to PlayerData gold.
 * Update keeps the button clickable only while MIBEVO_Show reports an ad available.
 */
using GM.Plugins.RewardSpin;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EarnButton : MonoBehaviour
{
    public TextMeshProUGUI rewardText;
    private Button earnButton;
    public int reward = 0;

    private void Start()
    {
        rewardText.text = reward.ToString(); 
    }

    private void GiveReward()
    {
        // Gold is added only when no RewardSpinUIHandler exists in the scene.
        if (!FindObjectOfType<RewardSpinUIHandler>())
        {
            PlayerData.Instance.Gold += reward;
        }
    }

    private void OnEnable()
    {
        earnButton = gameObject.GetComponent<Button>();
        earnButton.onClick.RemoveAllListeners();
        earnButton.onClick.AddListener(EarnButtonHandler);

        MIBEVO_Show.IncentivizedComplited += GiveReward;
    }
    private void OnDisable()
    {
        MIBEVO_Show.IncentivizedComplited -= GiveReward;
    }
    public void EarnButtonHandler()
    {
        EventsManager.OnTap.Invoke();
        MIBEVO_Show.Instance.ShowIncentivized();
    }
    private void Update()
    {
        earnButton.interactable = MIBEVO_Show.IncentivizedAvailable;
    }
}
