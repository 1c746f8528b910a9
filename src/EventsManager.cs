/*
 * Holds the static events that connect the game's components. Each starts as an empty delegate, so
 * raising one that has no subscribers does not throw.
 */
using System;
using UnityEngine;

public class EventsManager
{
    public static Action OnGoBattle = () => { };
    public static Action OnFreeCam = () => { };
    public static Action OnTap = () => { };
    public static Action OnUnitAttack = () => { };
    public static Action PrepareToBattle = () => { };
    public static Action<UnitController> OnUnitDeath = (UnitController unit) => { };
    public static Action<bool> OnGameOver = (bool win) => { };
}
