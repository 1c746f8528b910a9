/*
 * Lays out the battle scene from scratch. Loading and sound are added first, then two 64-cell
 * grids on opposite sides of z = 0: the player's, driven by UnitPicker, and the enemy's, driven by
 * OpponentController. Next come the canvas with picking, control and result screens, the camera
 * rig, and finally GameManager wired to all of them. The enemy side gets all three level sets, but
 * the picker only gets the set of PlayerData.Instance's tribe. That instance must therefore exist
 * before Build runs. Result-screen buttons are added after GameManager exists, so their listeners
 * can call it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene "Game": GameManager, the player's grid (UnitPicker) and the enemy's (OpponentController)
/// facing each other, the UI, the camera with its target, Loading and SoundController.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// useRandom is true when "UseRandom" appears among the player's arguments.
    /// </summary>
    public static void Build(Assets assets, bool useRandom)
    {
        // The game scene's loading screen gets no screenshots, unlike the menu's.
        MenuScene.Loading(new Sprite[0]);
        MenuScene.Sound();

        UnitPicker picker = Ui.Add<UnitPicker>("Player Grid", null);
        Grid(picker.transform, "Cell ", -1);
        OpponentController opponents = Ui.Add<OpponentController>("Enemy Grid", null);
        Grid(opponents.transform, "Enemy Cell ", 1);
        // Each field receives the level set stored at that tribe's enum position.
        opponents.AborigensLevelData = assets.Levels[(int)Tribe.Savages];
        opponents.BarbariansLevelData = assets.Levels[(int)Tribe.Norsemen];
        opponents.RomansLevelData = assets.Levels[(int)Tribe.Legion];
        opponents.UseRandom = useRandom;

        UIController ui = Ui.Add<UIController>("Canvas", null);
        ui.UnitPickerPanel = Ui.Make("Unit Picker", ui.transform);
        Transform panel = ui.UnitPickerPanel.transform;
        Ui.Text("Points Title", panel, "Points");
        picker.ViewPoints = Ui.Text("Points", panel, "");
        picker.Content = Ui.Make("Units", panel).transform;
        picker.PanelPrefab = assets.UnitPanel;
        // This throws if PlayerData.Instance has not been set by the time Build runs.
        picker.levelData = assets.Levels[(int)PlayerData.Instance.PlayerTribe];
        // Because a call is passed, Ui.Button also adds the tap sound listener to Random and
        // Clear.
        Ui.Button("Random", panel, "Random", picker.RandomSet);
        Ui.Button("Clear", panel, "Clear", picker.Clear);
        // The button is created here with no listener attached.
        ui.GoToBatleButton = Ui.Button("Go to battle", panel, "Go to battle");
        ui.Controlls = Ui.Make("Controls", ui.transform);
        Ui.Text("Joystick", ui.Controlls.transform, "Joystick");
        ui.Back = Ui.Button("Back", ui.transform, "Back");

        ui.WinScreen = Ui.Make("Win Screen", ui.transform);
        Ui.Text("Title", ui.WinScreen.transform, "You win");
        ui.WinReward = Ui.Text("Reward", ui.WinScreen.transform, "");
        ui.LoseScreen = Ui.Make("Lose Screen", ui.transform);
        Ui.Text("Title", ui.LoseScreen.transform, "You lose");
        ui.LoseReward = Ui.Text("Reward", ui.LoseScreen.transform, "");

        Transform target = Ui.Make("Camera Target", null).transform;
        GameObject cam = Ui.Make("Main Camera", null);
        // The camera sits behind the player's grid, which lies at negative z, and is pitched 25
        // degrees down towards both grids.
        cam.transform.position = new Vector3(0, 10, -22);
        cam.transform.rotation = Quaternion.Euler(25, 0, 0);
        cam.AddComponent<Camera>().orthographicSize = 15;
        cam.AddComponent<CameraOrbit>().target = target;
        cam.AddComponent<CameraMove>().target = target;
        Animator animator = cam.AddComponent<Animator>();
        animator.AddClip("ShowOpponents", 3, "PrepareToBatle");
        animator.AddClip("FollowToBattle", 2, "FreeCam");

        GameManager manager = Ui.Add<GameManager>("GameManager", null);
        manager.tribeData = assets.Tribes;
        manager.unitPicker = picker;
        manager.opponentsController = opponents;
        manager.UICtrl = ui;
        manager.camManager = cam.AddComponent<CameraManager>();
        // Both screens start hidden. Only the win screen gets Next level; both get Restart and
        // Menu.
        foreach (GameObject screen in new[] { ui.WinScreen, ui.LoseScreen })
        {
            screen.SetActive(false);
            if (screen == ui.WinScreen)
                Ui.Button("Next level", screen.transform, "Next level", manager.NextLevel);
            Ui.Button("Restart", screen.transform, "Restart", manager.Restart);
            Ui.Button("Menu", screen.transform, "Menu", manager.Menu);
        }
    }

    // 64 cells, 8 a row, 2 apart; side -1 lays rows towards -z, side 1 towards +z, the front rows facing.
    static void Grid(Transform parent, string name, int side)
    {
        // Cell i sits at x = (i%8-3.5)*2 and z = side*(2+(i/8)*2). Cell 1 of the player's grid is
        // at (-7, 0, -2), and enemy cell 64 is at (7, 0, 16).
        for (int i = 0; i < 64; i++)
        {
            Cell cell = Ui.Add<Cell>(name + (i + 1), parent);
            cell.transform.position = new Vector3((i % 8 - 3.5f) * 2, 0, side * (2 + i / 8 * 2));
            // The x rotation of 90 lays each cell flat; enemy cells are also turned 180 degrees to
            // face the player.
            cell.transform.rotation = Quaternion.Euler(90, side < 0 ? 0 : 180, 0);
        }
    }
}
