/*
 * Opponent-selection screen: each time it is shown, it fills its two buttons with the first two
 * tribes other than the player's, in enum declaration order. A tap stores that tribe as the
 * opponent and moves on to level selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;

public class ChooseOpponents : GameScreen
{
	public Button ChooseFirstOpponent;
	public Button ChooseSecondOpponent;
	public Tribe FirstOpponent, SecondOpponent;

	public override void Init ()
	{
		base.Init ();
	}

	void SetButtons ()
	{
		List<Tribe> tribes = Enum.GetValues (typeof(Tribe)).Cast<Tribe> ().ToList ();
		// Removing the player's tribe means it is never offered; the list must keep at least two
		// tribes, or the indexing below throws.
		tribes.Remove (PlayerData.Instance.PlayerTribe);
		FirstOpponent = tribes [0];
		SecondOpponent = tribes [1];
		ChooseFirstOpponent.GetComponentInChildren<TextMeshProUGUI> ().text = FirstOpponent.ToString ();
		ChooseFirstOpponent.onClick.RemoveAllListeners ();
		// Listeners are cleared first because SetButtons runs on every show; otherwise each visit
		// would add one more handler to the button.
		ChooseFirstOpponent.onClick.AddListener (() => {
			PlayerData.Instance.OpponentTribe = FirstOpponent;
			ChangeScreen (MenuScreen.ChooseLevelScreen);
			EventsManager.OnTap ();
		});

		ChooseFirstOpponent.transform.GetChild (0).GetComponent<Image> ().sprite =
			MenuManager.Instance.TribeSprites.Find (sprite => sprite.name.Contains (FirstOpponent.ToString ()));

		ChooseSecondOpponent.GetComponentInChildren<TextMeshProUGUI> ().text = SecondOpponent.ToString ();
		ChooseSecondOpponent.onClick.RemoveAllListeners ();
		ChooseSecondOpponent.onClick.AddListener (() => {
			PlayerData.Instance.OpponentTribe = SecondOpponent;
			ChangeScreen (MenuScreen.ChooseLevelScreen);
			EventsManager.OnTap ();
		});
		ChooseSecondOpponent.transform.GetChild (0).GetComponent<Image> ().sprite =
			MenuManager.Instance.TribeSprites.Find (sprite => sprite.name.Contains (SecondOpponent.ToString ()));
	}

	public override void SetScreen (MenuScreen screen)
	{
		base.SetScreen (screen);
		if (screen != MenuScreen.ChooseOpponentScreen) {
			return;
		}
		Show ();
		SetButtons ();
	}


}
