/*
 * Tribe-selection screen: each of the three buttons writes its tribe to PlayerData and moves on to
 * the main choice menu. The screen shows itself only for ChooseTribeScreen.
 */
using UnityEngine.UI;


using UnityEngine;

public class ChooseTribe : GameScreen
{
	public Button ChooseBarbarianButton, ChooseAboriginesButton, ChooseRomansButton;

	public override void Init ()
	{
		base.Init ();
		ChooseBarbarianButton.onClick.RemoveAllListeners ();
		ChooseBarbarianButton.onClick.AddListener (() => {
			// Button names differ from the tribes they set: the barbarian button picks Norsemen,
			// the aborigines button picks Savages, and the romans button picks Legion.
			PlayerData.Instance.PlayerTribe = Tribe.Norsemen;
			ChangeScreen (MenuScreen.ChooseMenuScreen);
			EventsManager.OnTap ();
		});
		ChooseAboriginesButton.onClick.RemoveAllListeners ();
		ChooseAboriginesButton.onClick.AddListener (() => {
			PlayerData.Instance.PlayerTribe = Tribe.Savages;
			ChangeScreen (MenuScreen.ChooseMenuScreen);
			EventsManager.OnTap ();
		});
		ChooseRomansButton.onClick.RemoveAllListeners ();
		ChooseRomansButton.onClick.AddListener (() => {
			PlayerData.Instance.PlayerTribe = Tribe.Legion;
			ChangeScreen (MenuScreen.ChooseMenuScreen);
			EventsManager.OnTap ();
		});

	}

	public override void SetScreen (MenuScreen screen)
	{
		base.SetScreen (screen);
		switch (screen) {
		case MenuScreen.ChooseTribeScreen:
			Show ();
			break;
		}
	}
}
