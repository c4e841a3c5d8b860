/*
 * Serializable record holding a level with its expirence and attributes values.
 */
using System;

[Serializable]
public class CharacterLevel
{
    public int level;

    public int expirence;

    public int attributes;
}
