/*
 * Holds one unlock flag for each level from 2 to 40: 39 static ints that start at 0, with none for
 * level 1, which Host always lists. Host reads the flags by reflection through the field name
 * "level" + number + "go". A renamed or removed field therefore makes that lookup return null and
 * throw when the menu is reached. A level counts as unlocked only when its field holds exactly 1.
 */
using System;

/// <summary>
/// 1 once that level is unlocked; LevelGo sets them.
/// </summary>
public class LoadStage
{
    /// <summary>
    /// Host's scan starts here, at level 2.
    /// </summary>
    [NonSerialized]
    public static int level2go;

    [NonSerialized]
    public static int level3go;

    [NonSerialized]
    public static int level4go;

    [NonSerialized]
    public static int level5go;

    [NonSerialized]
    public static int level6go;

    [NonSerialized]
    public static int level7go;

    [NonSerialized]
    public static int level8go;

    [NonSerialized]
    public static int level9go;

    [NonSerialized]
    public static int level10go;

    [NonSerialized]
    public static int level11go;

    [NonSerialized]
    public static int level12go;

    [NonSerialized]
    public static int level13go;

    [NonSerialized]
    public static int level14go;

    [NonSerialized]
    public static int level15go;

    [NonSerialized]
    public static int level16go;

    [NonSerialized]
    public static int level17go;

    [NonSerialized]
    public static int level18go;

    [NonSerialized]
    public static int level19go;

    [NonSerialized]
    public static int level20go;

    [NonSerialized]
    public static int level21go;

    [NonSerialized]
    public static int level22go;

    [NonSerialized]
    public static int level23go;

    [NonSerialized]
    public static int level24go;

    [NonSerialized]
    public static int level25go;

    [NonSerialized]
    public static int level26go;

    [NonSerialized]
    public static int level27go;

    [NonSerialized]
    public static int level28go;

    [NonSerialized]
    public static int level29go;

    [NonSerialized]
    public static int level30go;

    [NonSerialized]
    public static int level31go;

    [NonSerialized]
    public static int level32go;

    [NonSerialized]
    public static int level33go;

    [NonSerialized]
    public static int level34go;

    [NonSerialized]
    public static int level35go;

    [NonSerialized]
    public static int level36go;

    [NonSerialized]
    public static int level37go;

    [NonSerialized]
    public static int level38go;

    [NonSerialized]
    public static int level39go;

    /// <summary>
    /// This is the last field Host scans, since Enumerable.Range(2, 39) ends at 40.
    /// </summary>
    [NonSerialized]
    public static int level40go;
}
