/// <summary>
/// Unit stats, whose order indexes the Assets stat columns and upgrade steps.
/// </summary>
public enum Stat
{
    Health,
    Damage,
    Crit,
    Armor,
    Regeneration
}
