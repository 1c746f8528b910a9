/// <summary>
/// The menu's screens; MenuScene starts the menu at StartScreen.
/// </summary>
public enum MenuScreen
{
    StartScreen,
    ChooseTribeScreen,
    ChooseMenuScreen,
    ChooseOpponentScreen,
    ChooseLevelScreen,
    UpgradesScreen
}
