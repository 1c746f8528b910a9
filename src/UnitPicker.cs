/*
 * Manages the player's army before battle within a fixed budget of AllPoints. Units go into the
 * child cells through the selected unit or through RandomSet. AddUnit and RemoveUnit keep
 * ListOfUnits and CurentPoints in step and update the points label. Init builds one panel per unit
 * type of the player's tribe and subscribes to events. On OnGoBattle each cell starts its unit,
 * and when the last listed unit dies it reports a loss through OnGameOver(false).
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using System;
using System.Linq;
using TMPro;

public class UnitPicker : MonoBehaviour
{

	static UnitPicker instance = null;

	public static UnitPicker Instance {
		get {
			if (!instance) {
				instance = FindObjectOfType<UnitPicker> ();
			}
			return instance;
		}
	}

	public int CurentPoints = 1000;
	[NonSerialized]
	public UnitController CurrentSelectedUnit;
	public int CurrenSelectUnitIDType;
    [SerializeField]
	Cell[] cells;

	public LevelData levelData;
	[ContextMenu ("AddLevel")]
	void AddLevel ()
	{
		cells = GetComponentsInChildren<Cell> ();
		levelData.levels.Add (new LevelInfo());
		int CellNum = 0;
		foreach (var cell in cells) {
			
			levelData.levels[levelData.levels.Count-1].Units [CellNum] = cell.UnitIDType;
			CellNum++;
		}


	}

	[ContextMenu ("Clear")]
	public void Clear ()
	{
		cells = GetComponentsInChildren<Cell> ();
		foreach (var cell  in cells) {
			cell.Clear ();
		}

		// Clearing refunds the whole budget, back to 1000.
		CurentPoints = AllPoints;
	}

	[ContextMenu ("Random")]
	public void RandomSet ()
	{
		Clear ();

		List<UnitData> tribeUnits = GameManager.Instance.tribeData [PlayerData.Instance.PlayerTribe];

		UnitData UnitChosen = tribeUnits [UnityEngine.Random.Range (0, tribeUnits.Count)];


		cells = GetComponentsInChildren<Cell> ();


		// Each pass draws a new random unit type. Placement stops at the first draw that costs
		// more than the points left, or when no cell is free.
		while (CurentPoints - UnitChosen.ControllerPrefab.Stats.Price >= 0 && cells.Any (cell => cell.isFree)) {
			Cell cell = cells [UnityEngine.Random.Range (0, cells.Length)];
			if (cell.isFree) {
                // Cell.InstantiateUnit reads the selected unit and its type, so both are set before
                // the call.
                CurrenSelectUnitIDType = UnitChosen.IDType;
                CurrentSelectedUnit = UnitChosen.ControllerPrefab;
                cell.InstantiateUnit();
                cell.isFree = false;
			    	
			}

			UnitChosen = tribeUnits [UnityEngine.Random.Range (0, tribeUnits.Count)];
		}
	}

	public List<UnitController> ListOfUnits;
	public void AddUnit (UnitController unit)
	{
		// A unit already in the list is ignored, so it is charged only once.
		if (!ListOfUnits.Contains (unit)) {
			ListOfUnits.Add (unit);
			TakePoints (unit.Stats.Price);
		}
	}

	public void RemoveUnit (UnitController unit)
	{
		if (ListOfUnits.Contains (unit)) {
			ListOfUnits.Remove (unit);
			ReturnPoints (unit.Stats.Price);
		}
	}

	public bool canAddToField {
		get {
			// True when the selected unit's price still fits: with 300 points left, a 250 unit
			// passes and a 350 unit fails.
			return CurentPoints - CurrentSelectedUnit.Stats.Price >= 0;
		}
	}

	public bool CanStartBattle {
		get {
			return ListOfUnits.Count > 0;
		}
	}

	void TakePoints (int price)
	{
		// A purchase that would go below zero leaves the points unchanged, but the label is still
		// updated.
		if (CurentPoints - price >= 0) {
			CurentPoints -= price;
		}
		ViewPoints.text = CurentPoints.ToString ();
	}

	public void ReturnPoints (int Price)
	{
		// A refund that would push points above AllPoints is skipped entirely, e.g. 950 + 100
		// stays 950.
		if (CurentPoints + Price <= AllPoints) {
			CurentPoints += Price;
		}
		ViewPoints.text = CurentPoints.ToString ();
	}

	public const int AllPoints = 1000;


	public TextMeshProUGUI ViewPoints;
	public Transform Content;
	public UnitPanel PanelPrefab;
	public List<UnitPanel> Panels;
	public void Init (TribeData tribeData)
	{
		cells = GetComponentsInChildren<Cell> ();
		ViewPoints.text = CurentPoints.ToString ();
		foreach (UnitData data in tribeData[PlayerData.Instance.PlayerTribe]) {
			Panels.Add (Instantiate (PanelPrefab, Vector3.zero, Quaternion.identity, Content));
			Panels [Panels.Count - 1].Set (data);

			// Sets local scale to 1 so that placing the panel under Content does not leave it at
			// another size.
			Panels [Panels.Count - 1].transform.localScale = Vector3.one;
		}
        // Defaults the selection to the tribe's first unit so that canAddToField has a unit to
        // check.
        CurrentSelectedUnit=tribeData [PlayerData.Instance.PlayerTribe] [0].ControllerPrefab;
		CurrenSelectUnitIDType = tribeData[PlayerData.Instance.PlayerTribe][0].IDType;
		Debug.Log ("UnitPicker Inited");
		Subscribe ();
	}

	void OnDisable ()
	{
		UnSubscribe ();
	}

	void GoToBattle ()
	{
		// Order matters: InitUnits finds cells with GetComponentsInChildren, which skips inactive
		// objects, so hiding the cells first would leave it no cells to start.
		InitUnits ();
		HideCells ();
	}

	void InitUnits ()
	{
		Cell[] cells = GetComponentsInChildren<Cell> ();


		foreach (Cell cell in cells) {
			cell.InitUnit ();
		}

	}

	void Subscribe ()
	{
		EventsManager.OnUnitDeath += CalculateUnitDeath;
		EventsManager.OnGoBattle += GoToBattle;
	}

	void UnSubscribe ()
	{
		EventsManager.OnUnitDeath -= CalculateUnitDeath;
		EventsManager.OnGoBattle -= GoToBattle;
	}

	void CalculateUnitDeath (UnitController unit)
	{
		if (ListOfUnits.Contains (unit)) {
			ListOfUnits.Remove (unit);
		}

		// An empty list means the player has lost, so false is sent.
		if (ListOfUnits.Count == 0) {
			EventsManager.OnGameOver (false);
		}
	}

	public void DeselectAll ()
	{
		foreach (UnitPanel panel in Panels) {
			panel.OnDeselect ();
		}
	}


	public void HideCells ()
	{
		cells.ToList()
			.ForEach (cell => cell.gameObject.SetActive (false));
	}
}
