/*
 * The start screen: its button asks for a switch to ChooseTribeScreen, and it shows itself only
 * when StartScreen is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Start : GameScreen
{
    public Button StartButton;
    public override void Init()
    {
        base.Init();
        // Clearing first keeps a repeated Init from adding the handler twice.
        StartButton.onClick.RemoveAllListeners();
        StartButton.onClick.AddListener(() => { ChangeScreen(MenuScreen.ChooseTribeScreen); EventsManager.OnTap.Invoke(); });
    }
    public override void SetScreen(MenuScreen screen)
    {
        base.SetScreen(screen);
        switch (screen)
        {
            case MenuScreen.StartScreen:
                Show();
                break;
            default:
                break;
        }
    }
}
