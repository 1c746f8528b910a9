/*
 * Hub screen after the tribe choice: its two buttons lead to opponent selection or upgrades. Each
 * time it is shown, the second button's icon becomes the player's tribe sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseMenu : GameScreen
{
	public Button BattleFieldButton;
	public Button MyTribeButton;

	public override void Init ()
	{
		base.Init ();
		BattleFieldButton.onClick.RemoveAllListeners ();
		BattleFieldButton.onClick.AddListener (() => {
			ChangeScreen (MenuScreen.ChooseOpponentScreen);
			EventsManager.OnTap ();
		});
		MyTribeButton.onClick.RemoveAllListeners ();
		MyTribeButton.onClick.AddListener (() => {
			ChangeScreen (MenuScreen.UpgradesScreen);
			EventsManager.OnTap ();
		});
	}

	public override void SetScreen (MenuScreen screen)
	{
		base.SetScreen (screen);
		if (screen != MenuScreen.ChooseMenuScreen) {
			return;
		}
		Show ();
		// The sprite name must equal the tribe enum name exactly; List.Find gives null when no
		// sprite has that name.
		MyTribeButton.transform.GetChild (0).GetComponent<Image> ().sprite
		= MenuManager.Instance.TribeSprites.Find(sprite=>sprite.name==PlayerData.Instance.PlayerTribe.ToString());
	}
}
