/*
 * Sets up a match and settles its end. Awake initializes tribe data first, hands it to the unit
 * picker and the opponents, and records the opponent count. It then initializes the UI and the
 * camera and subscribes to battle start and game over. The player's unit count is recorded when
 * the battle starts, and game over uses both counts to pay gold, unlock the next level on a win
 * and show the result screen.
 */
using AppAdvisory.VSRATE;
using ZenlaRaTools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public TribeData tribeData;

    public UnitPicker unitPicker;

    public OpponentController opponentsController;

    public UIController UICtrl;

    public CameraManager camManager;

    private int MaxPlayerUnit;
    private int MaxOpponentsUnit;

    static GameManager instance = null;
    public static GameManager Instance
    {
        get
        {
            // The instance is looked up with a scene search on first access, and again if the
            // cached object has been destroyed.
            if (!instance)
            {
                instance = FindObjectOfType<GameManager>();
            }
            return instance;
        }
    }


    private void Awake()
    {
        Init();
    }

    void Subscribe()
    {
        EventsManager.OnGameOver += GameOver;
        EventsManager.OnGoBattle += GoToBattle;
    }
    void UnSubscribe()
    {
        EventsManager.OnGameOver -= GameOver;
        EventsManager.OnGoBattle -= GoToBattle;
    }

    private void OnDisable()
    {
        UnSubscribe();
    }

    void Init()
    {
        tribeData.Init();

        unitPicker.Init(tribeData);
        opponentsController.Init(tribeData);

        // This count is taken right after the opponents are created and serves as the baseline for
        // the loss reward ratio.
        MaxOpponentsUnit = opponentsController.Units.Count;

        UICtrl.Init();
        camManager.Init();

        gameOver = false;
        Subscribe();
    }

    void GoToBattle()
    {
        MaxPlayerUnit = unitPicker.ListOfUnits.Count;
    }

    public bool gameOver = false;
    void GameOver(bool win)
    {
        // Only the first call takes effect, so gold is paid once per match.
        if (gameOver) return;

        gameOver = true;

        GiveReward(win);

        // The rate prompt appears on odd mission levels from 7 upward: 7, 9, 11 and so on.
        if (PlayerData.Instance.missionLevel >= 7 && PlayerData.Instance.missionLevel % 2 == 1)
            RateUsManager.ShowRateUs(true);

        GMHZ_Show.Instance.ShowNow();
        if (win)
        {
            OpenNewLevel();
            UICtrl.ShowWin();
        }
        else
        {
            UICtrl.ShowLose();
        }
    }

    void GiveReward(bool win)
    {
        float shareLeft = 0;
        int countReward = 0;

        if (win)
        {
            // The share of units that survive, for example 1 of 2 gives 0.5.
            shareLeft = (float)unitPicker.ListOfUnits.Count / MaxPlayerUnit;
            int[] rewards = new int[] { 150,170,190,210 };

            var step = (int)(rewards.Length * shareLeft);

            // The full-ratio index 4 is held at the last reward, for example 4 gives 210.
            countReward = rewards[Mathf.Min(step, rewards.Length - 1)];            
        }
        else
        {
            shareLeft = (float)opponentsController.Units.Count / MaxOpponentsUnit;

            int[] rewards = new int[] { 60, 70, 80, 90 };

            // With 2 of 4 opponents left the ratio is 0.5, which gives index 2 and 80 gold.
            var step = (int)(rewards.Length * shareLeft);

            countReward = rewards[Mathf.Min(step, rewards.Length - 1)];            
        }

        PlayerData.Instance.Gold += countReward;

        UICtrl.SetReward(countReward);
    }


    private static void OpenNewLevel()
    {
        var data = PlayerData.Instance;
        // The unlocked level advances only when the won mission is the highest unlocked one, so
        // replaying an earlier mission unlocks nothing.
        if (data.missionLevel == data.highestLevel)
        {
            PlayerData.Instance.highestLevel++;

        }
    }


    public void NextLevel()
    {
        // After the last mission, MaxLevels, that mission is played again.
        PlayerData.Instance.missionLevel = Mathf.Min(PlayerData.Instance.missionLevel + 1, PlayerData.Instance.MaxLevels);
        Loading.LoadLevel("Game");
    }

    public void Restart()
    {
        Loading.LoadLevel("Game");
    }

    public void Menu()
    {
        Loading.LoadLevel("Menu");
    }


    public void Pause()
    {

    }

    public void Play()
    {

    }
}
