/*
 * Level-select screen: Init creates one LevelButton per mission under LevelsParent. Each time the
 * screen is shown, it checks again which buttons are unlocked against the player's highest level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one button per mission and unlocks those up to highestLevel.
/// </summary>
public class ChooseLevel : GameScreen
{
	public LevelButton ButtonPrefab;
	public Transform LevelsParent;
	public Sprite[] MissionsLogo;
	public List<LevelButton> LevelButtuns;
	public override void Init ()
	{
		base.Init ();
		for (int i = 0; i < PlayerData.Instance.MaxLevels; i++) {
			LevelButton button = Instantiate (ButtonPrefab, Vector3.zero, Quaternion.identity, LevelsParent);
			int levelNumber = i + 1;
			// Logos repeat when there are fewer logos than missions: with 3 logos, mission 5 (i =
			// 4) uses logo 4 % 3 = 1.
			button.Init (levelNumber, MissionsLogo [i % MissionsLogo.Length]);
			button.Open = levelNumber <= PlayerData.Instance.highestLevel;
			LevelButtuns.Add (button);
		}
	}

	void SetButtons ()
	{
		for (int i = 0; i < LevelButtuns.Count; i++) {
			LevelButton button = LevelButtuns [i];
			int levelNumber = i + 1;
			button.Open = levelNumber <= PlayerData.Instance.highestLevel;
		}
	}

	public override void SetScreen (MenuScreen screen)
	{
		base.SetScreen (screen);
		if (screen != MenuScreen.ChooseLevelScreen) {
			return;
		}
		Show ();
		SetButtons ();
	}

}
