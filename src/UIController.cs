/*
 * Shows and hides the match panels in response to events and wires up the battle and back buttons.
 * Init subscribes to the events and hides the controls and the unit picker until those events
 * reveal them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIController : MonoBehaviour
{
    public Button GoToBatleButton;
    public Button Back;
    public GameObject UnitPickerPanel;
    public GameObject Controlls;
    public GameObject WinScreen;
    public GameObject LoseScreen;

    public TextMeshProUGUI LoseReward;
    public TextMeshProUGUI WinReward;


    // Use this for initialization
    public void Init()
    {
        Subscribe();
        Controlls.SetActive(false);
        UnitPickerPanel.SetActive(false);
        // Clearing the listeners first keeps repeated Init calls from stacking duplicate handlers.
        GoToBatleButton.onClick.RemoveAllListeners();
        GoToBatleButton.onClick.AddListener(() => {

            // The battle starts only when the picker allows it, but the tap event is raised on
            // every press.
            if (UnitPicker.Instance.CanStartBattle)
            {
                EventsManager.OnGoBattle();                
            }

            EventsManager.OnTap();
        });

        Back.onClick.RemoveAllListeners();
        Back.onClick.AddListener(() => {
            GameManager.Instance.Menu();
            EventsManager.OnTap();
        });
    }
    private void OnDisable()
    {
        UnSubscribe();
    }

    void GoToBattle()
    {
        UnitPickerPanel.SetActive(false);
    }

    void CanSpectate()
    {
        Controlls.SetActive(true);
    }

    void Subscribe()
    {
        EventsManager.OnGoBattle += GoToBattle;
        EventsManager.OnFreeCam += CanSpectate;
        // Preparation shows the picker, battle start hides it, and free camera shows the controls.
        EventsManager.PrepareToBattle += StartPrepareToBattle;
    }
    void UnSubscribe()
    {
        EventsManager.OnGoBattle -= GoToBattle;
        EventsManager.OnFreeCam -= CanSpectate;
        EventsManager.PrepareToBattle -= StartPrepareToBattle;
    }

    void StartPrepareToBattle()
    {
        UnitPickerPanel.SetActive(true);
    }

    public void ShowWin()
    {
        Debug.Log("You Win");
        WinScreen.SetActive(true);
    }

    public void ShowLose()
    {
        Debug.Log("You Lose");
        LoseScreen.SetActive(true);
    }

    internal void SetReward(int reward)
    {
        // Both texts are set because GameManager calls this before it decides which result screen
        // to show.
        LoseReward.text = reward.ToString();
        WinReward.text = reward.ToString();
    }
}
