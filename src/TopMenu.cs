/*
 * Drives the shared top bar for each menu screen. SetScreen shows the bar, then for each
 * MenuScreen toggles the social, free-games, menu, back, spin, earn and gold elements and sets the
 * title; StartScreen hides the whole bar instead. The back button is rebound on each screen to go
 * one step back: ChooseMenu to ChooseTribe, ChooseOpponent to ChooseMenu, ChooseLevel to
 * ChooseOpponent, Upgrades to ChooseMenu. The menu button always returns to ChooseTribeScreen.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TopMenu : GameScreen
{
    public Button MenuButton;
    public Button BackButton;
    public TextMeshProUGUI TileText;
    public Button SpinButton;
    public Button EarnButton;
    public Button FreeGamesButton;
    public GameObject Gold;
    public GameObject SocialButtuns;
    public override void Init()
    {
        base.Init();
        MenuButton.onClick.RemoveAllListeners();
        MenuButton.onClick.AddListener(() => { ChangeScreen(MenuScreen.ChooseTribeScreen); EventsManager.OnTap.Invoke(); });
    }
    public override void SetScreen(MenuScreen screen)
    {
        base.SetScreen(screen);
        // Show runs first for every screen, so the cases below only adjust the bar's contents;
        // StartScreen is the one case that hides it again.
        Show();
        switch (screen)
        {
            case MenuScreen.StartScreen:
                // The social buttons are switched on even though the bar itself is hidden right
                // after.
                SocialButtuns.SetActive(true);
                Hide();
                break;
            // The tribe screen is the first step of the menu flow, so the menu and back buttons
            // are hidden and only free games is offered.
            case MenuScreen.ChooseTribeScreen:
                SocialButtuns.SetActive(false);
                FreeGamesButton.gameObject.SetActive(true);
                MenuButton.gameObject.SetActive(false);
                BackButton.gameObject.SetActive(false);
                TileText.text = "Choose Your Tribe".ToUpper();
                SpinButton.gameObject.SetActive(false);
                EarnButton.gameObject.SetActive(false);
                Gold.gameObject.SetActive(false);
                break;
            case MenuScreen.ChooseMenuScreen:
                SocialButtuns.SetActive(false);
                FreeGamesButton.gameObject.SetActive(true);
                MenuButton.gameObject.SetActive(true);
                BackButton.gameObject.SetActive(true);
                TileText.text = string.Empty;
                SpinButton.gameObject.SetActive(false);
                EarnButton.gameObject.SetActive(false);
                Gold.gameObject.SetActive(false);
                SetBackButton(MenuScreen.ChooseTribeScreen);
                break;
            case MenuScreen.ChooseOpponentScreen:
                SocialButtuns.SetActive(false);
                FreeGamesButton.gameObject.SetActive(true);
                MenuButton.gameObject.SetActive(true);
                BackButton.gameObject.SetActive(true);
                TileText.text = "Choose Enemy";
                SpinButton.gameObject.SetActive(false);
                EarnButton.gameObject.SetActive(false);
                Gold.gameObject.SetActive(false);
                SetBackButton(MenuScreen.ChooseMenuScreen);
                break;
            case MenuScreen.ChooseLevelScreen:
                SocialButtuns.SetActive(false);
                FreeGamesButton.gameObject.SetActive(true);
                MenuButton.gameObject.SetActive(true);
                BackButton.gameObject.SetActive(true);
                TileText.text = string.Empty;
                SpinButton.gameObject.SetActive(false);
                EarnButton.gameObject.SetActive(false);
                Gold.gameObject.SetActive(false);
                SetBackButton(MenuScreen.ChooseOpponentScreen);
                break;
            // Only the upgrades screen shows spin, earn and gold, and it is the only case here
            // that hides free games.
            case MenuScreen.UpgradesScreen:
                SocialButtuns.SetActive(false);
                FreeGamesButton.gameObject.SetActive(false);
                MenuButton.gameObject.SetActive(true);
                BackButton.gameObject.SetActive(true);
                TileText.text = string.Empty;
                SpinButton.gameObject.SetActive(true);
                EarnButton.gameObject.SetActive(true);
                Gold.gameObject.SetActive(true);
                SetBackButton(MenuScreen.ChooseMenuScreen);
                break;
            // Unlisted screens keep the bar shown with whatever element states the previous screen
            // left.
            default:
                break;
        }
    }
    void SetBackButton(MenuScreen screen)
    {
        // Old listeners are cleared so the back button leads to exactly one target after each
        // screen change.
        BackButton.onClick.RemoveAllListeners();
        // The lambda captures the target passed for this screen; on ChooseLevelScreen, for
        // example, a click calls ChangeScreen with ChooseOpponentScreen.
        BackButton.onClick.AddListener(() => { ChangeScreen(screen); EventsManager.OnTap.Invoke(); });
    }
}
