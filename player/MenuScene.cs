/*
 * Builds the menu scene. PlayerData comes first and gets its level count and data assets, then the
 * loading screen with the screenshots, then sound, then a canvas with MenuManager. Its child
 * screens are, in order: the top bar, Start, tribe choice, mode choice, opponent choice, level
 * choice and upgrades. Each screen's first Make is its "Panel", which is how the panel ends up as
 * child 0. Loading and Sound are public because GameScene builds the same two objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene "Menu": PlayerData, Loading, SoundController and MenuManager with its seven screens,
/// each with its panel as child 0.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Screens are added as MenuManager's children in the order below, so that order is their child
    /// order.
    /// </summary>
    public static void Build(Assets assets)
    {
        PlayerData data = Ui.Add<PlayerData>("PlayerData", null);
        data.MaxLevels = Assets.MaxLevels;
        data.tribeData = assets.Tribes;
        data.upgradeData = assets.Upgrades;
        Loading(assets.Screenshots);
        Sound();

        MenuManager menu = Ui.Add<MenuManager>("Canvas", null);
        menu.startFromScreen = MenuScreen.StartScreen;
        // A copy of the sprite array in Tribe enum order.
        menu.TribeSprites = assets.TribeSprites.ToList();

        TopMenu top = Ui.Add<TopMenu>("Top Bar", menu.transform);
        Transform bar = Ui.Make("Panel", top.transform).transform;
        top.TileText = Ui.Text("Title", bar, "");
        top.MenuButton = Ui.Button("Menu", bar, "Menu");
        top.BackButton = Ui.Button("Back", bar, "Back");
        top.FreeGamesButton = Ui.Button("Free games", bar, "Free games");
        // URLButton's handler is attached by hand, because passing no call to Ui.Button attaches
        // no listener.
        URLButton freeGames = top.FreeGamesButton.gameObject.AddComponent<URLButton>();
        top.FreeGamesButton.onClick.AddListener(freeGames.FreeGamesBtn);
        top.SpinButton = Ui.Button("Spin", bar, "Spin");
        top.EarnButton = Ui.Button("Earn", bar, "Earn");
        // The reward label is a child of the Earn button, so Player's "show" prints it inside the
        // button.
        top.EarnButton.gameObject.AddComponent<EarnButton>().reward = 50;
        top.EarnButton.GetComponent<EarnButton>().rewardText = Ui.Text("Reward", top.EarnButton.transform, "");
        top.Gold = Ui.Make("Gold", bar);
        Ui.Text("Gold Value", top.Gold.transform, "").gameObject.AddComponent<OnGoldChangedText>();
        top.SocialButtuns = Ui.Make("Social", top.transform);
        Button rate = Ui.Button("Rate us", top.SocialButtuns.transform, "Rate us");
        URLButton rateLink = rate.gameObject.AddComponent<URLButton>();
        rate.onClick.AddListener(rateLink.RateUs);
        // Ui.Button adds the tap sound only when given a call, so the rate button adds it itself.
        rate.onClick.AddListener(() => EventsManager.OnTap());

        Start start = Ui.Add<Start>("Start Screen", menu.transform);
        start.StartButton = Ui.Button("Start", Ui.Make("Panel", start.transform).transform, "Start");

        ChooseTribe tribes = Ui.Add<ChooseTribe>("Choose Tribe", menu.transform);
        Transform panel = Ui.Make("Panel", tribes.transform).transform;
        // Buttons are added in the order Norsemen, Savages, Legion, while their sprites come from
        // each tribe's enum index.
        tribes.ChooseBarbarianButton = TribeButton(Tribe.Norsemen.ToString(), panel, assets.TribeSprites[(int)Tribe.Norsemen]);
        tribes.ChooseAboriginesButton = TribeButton(Tribe.Savages.ToString(), panel, assets.TribeSprites[(int)Tribe.Savages]);
        tribes.ChooseRomansButton = TribeButton(Tribe.Legion.ToString(), panel, assets.TribeSprites[(int)Tribe.Legion]);

        ChooseMenu choose = Ui.Add<ChooseMenu>("Choose Menu", menu.transform);
        panel = Ui.Make("Panel", choose.transform).transform;
        choose.BattleFieldButton = Ui.Button("Battlefield", panel, "Battlefield");
        // A null sprite leaves the image blank.
        choose.MyTribeButton = TribeButton("My Tribe", panel, null);

        ChooseOpponents opponents = Ui.Add<ChooseOpponents>("Choose Opponents", menu.transform);
        panel = Ui.Make("Panel", opponents.transform).transform;
        opponents.ChooseFirstOpponent = TribeButton("First Opponent", panel, null);
        opponents.ChooseSecondOpponent = TribeButton("Second Opponent", panel, null);

        ChooseLevel levels = Ui.Add<ChooseLevel>("Choose Level", menu.transform);
        // Mission buttons go under "Missions", which sits inside the screen's Panel.
        levels.LevelsParent = Ui.Make("Missions", Ui.Make("Panel", levels.transform).transform).transform;
        levels.ButtonPrefab = assets.LevelButton;
        levels.MissionsLogo = assets.MissionLogos;

        UpgradeTribe upgrades = Ui.Add<UpgradeTribe>("Upgrades", menu.transform);
        upgrades.Content = Ui.Make("Units", Ui.Make("Panel", upgrades.transform).transform).transform;
        upgrades.PanelPrefab = assets.UpgradePanel;
    }

    // A button whose child 0 is its image, then its label.
    static Button TribeButton(string name, Transform parent, Sprite sprite)
    {
        // Passing a null label keeps Ui.Button from adding a label, so the image added next
        // becomes child 0 and the label child 1.
        Button button = Ui.Button(name, parent, null);
        Ui.Image("Image", button.transform, sprite);
        Ui.Text("Label", button.transform, name);
        return button;
    }

    /// <summary>
    /// Used by both scenes; the menu passes the assets' screenshots and the game passes an empty
    /// array.
    /// </summary>
    public static void Loading(Sprite[] screenshots)
    {
        Loading loading = Ui.Add<Loading>("Loading", null);
        loading.Back = Ui.Image("Loading Screen", loading.transform, null);
        // The slider is a child of the hidden Back image, so it is hidden along with it.
        loading.progress = Ui.Add<Slider>("Progress", loading.Back.transform);
        loading.Back.gameObject.SetActive(false);
        loading.Screenshots = screenshots;
    }

    public static void Sound()
    {
        SoundController sound = Ui.Add<SoundController>("SoundController", null);
        // There are four separate sources, so music, effects, deaths and hits can play at the same
        // time.
        sound.SoundAudioSource = Ui.Add<AudioSource>("Sound", sound.transform);
        sound.DeathdAudioSource = Ui.Add<AudioSource>("Death sound", sound.transform);
        sound.HitAudioSource = Ui.Add<AudioSource>("Hit sound", sound.transform);
        sound.MusicAudioSource = Ui.Add<AudioSource>("Music", sound.transform);
        sound.MusicAudioSource.loop = true;
        // The second argument is each clip's length in seconds.
        sound.TapButtonClip = Ui.Clip("Tap", 0.1f);
        sound.OnWinClip = Ui.Clip("Win", 3);
        sound.OnLoseClip = Ui.Clip("Lose", 3);
        sound.DeathClips = new[] { Ui.Clip("Death 1", 1), Ui.Clip("Death 2", 1) };
        sound.HitClips = new[] { Ui.Clip("Hit 1", 0.3f), Ui.Clip("Hit 2", 0.3f) };
    }
}
