/*
 * Serializable record holding a combo level, its requirement and its bonus.
 */
using System;

[Serializable]
public class ComboLevels
{
    public int level;

    public int requirement;

    public int bonus;
}
