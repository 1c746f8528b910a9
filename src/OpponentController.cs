/*
 * Places and tracks the enemy army. Init either spends the shared point budget on random units or
 * lays out a fixed mission from the opponent tribe's LevelData. It then hides the placement cells
 * and subscribes to battle events. On GoToBattle, every unit is sent to fight. When the last
 * tracked unit dies, it reports a player win through OnGameOver(true).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class OpponentController : MonoBehaviour {
	public LevelData AborigensLevelData;
	public LevelData BarbariansLevelData;
	public LevelData RomansLevelData;
	public bool UseRandom;
	public List<UnitController> Units;
	int indexLevel;

	Cell[] cells;

	public void Init (TribeData tribeData)
	{
		cells = GetComponentsInChildren<Cell> ();
		if (UseRandom) {

			RandomSet ();
			HideCells ();
			Subscribe ();
			return;
		}
		// missionLevel starts at 1 while levels starts at 0, so mission 3 reads levels[2].
		indexLevel = PlayerData.Instance.missionLevel - 1;
		switch (PlayerData.Instance.OpponentTribe) {
			case Tribe.Savages:
				SetOpponents (AborigensLevelData);
				break;
			case Tribe.Norsemen:
				SetOpponents (BarbariansLevelData);
				break;
			case Tribe.Legion:
				SetOpponents (RomansLevelData);
				break;
		}
		HideCells ();
		Subscribe ();

	}

	void Subscribe ()
	{
		EventsManager.OnGoBattle += GoToBattle;
		EventsManager.OnUnitDeath += CalculateUnitDeath;
	}

	void UnSubscribe ()
	{
		EventsManager.OnGoBattle -= GoToBattle;
		EventsManager.OnUnitDeath -= CalculateUnitDeath;
	}

	void OnDisable ()
	{
		UnSubscribe ();
	}

	void SetOpponents (LevelData CurrentLevelData)
	{
		Units = new List<UnitController> ();
		for (int i = 0; i < CurrentLevelData.levels [indexLevel].Units.Length; i++) {
			// Slot i belongs to cells[i]; an ID of 0 leaves that cell empty.
			int id = CurrentLevelData.levels [indexLevel].Units [i];
			if (id == 0)
				continue;
			UnitData unitData = GameManager.Instance.tribeData [PlayerData.Instance.OpponentTribe,
				                    id];
			UnitController enemy = Instantiate (unitData.ControllerPrefab);
			enemy.Init ();
			enemy.transform.position = cells [i].transform.position; 
			// Points the unit along the cell's up axis and uses the cell's reversed forward as the
			// unit's up.
			enemy.transform.rotation = Quaternion.LookRotation (cells [i].transform.up, -cells [i].transform.forward);
			Units.Add (enemy);
		}
	}

	void RandomSet ()
	{
		int PointBalance = UnitPicker.AllPoints;

		List<UnitData> tribeUnits = GameManager.Instance.tribeData [PlayerData.Instance.OpponentTribe];

		UnitData UnitChosen = tribeUnits [Random.Range (0, tribeUnits.Count)];


		Cell[] cells = GetComponentsInChildren<Cell> ();


		// Stops at the first random draw that costs more than the points left: with 120 points
		// left, drawing a 150-cost unit ends the loop even if a cheaper type exists.
		while (PointBalance - UnitChosen.ControllerPrefab.Stats.Price >= 0) {
			Cell cell = cells [Random.Range (0, cells.Length)];
			if (cell.isFree) {
				UnitController enemy = Instantiate (UnitChosen.ControllerPrefab);
				enemy.Init ();
				enemy.transform.position = cell.transform.position; 
				enemy.transform.rotation = Quaternion.LookRotation (cell.transform.up, -cell.transform.forward);

				Units.Add (enemy);


				PointBalance -= enemy.Stats.Price;
				cell.isFree = false;
			}

			UnitChosen = tribeUnits [Random.Range (0, tribeUnits.Count)];
		}
	}

	void CalculateUnitDeath (UnitController unit)
	{
		if (Units.Contains (unit)) {
			Units.Remove (unit);
		}

		if (Units.Count == 0) {
			// true tells listeners the player won, because these are the enemy's units.
			EventsManager.OnGameOver (true);
		}

	}

	public void GoToBattle ()
	{
		foreach (UnitController unit in Units) {
			unit.GoToBattle ();
		}
		HideCells ();
	}

	public void HideCells ()
	{
		cells.ToList ()
			.ForEach (cell => cell.gameObject.SetActive (false));
	}


}
