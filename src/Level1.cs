using System;

/// <summary>
/// The number of the level being played; the level menu sets it.
/// </summary>
public class Level1
{
    [NonSerialized]
    public static int level;
}
