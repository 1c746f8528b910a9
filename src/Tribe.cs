/// <summary>
/// Three tribes, whose order indexes the unit names, level sets and sprites.
/// </summary>
public enum Tribe
{
    Savages,
    Norsemen,
    Legion
}
