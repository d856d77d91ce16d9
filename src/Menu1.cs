using System;

/// <summary>
/// The level that "preload" loads; GameMenu's Next raises it.
/// </summary>
public class Menu1
{
    [NonSerialized]
    public static int levelgo;
}
