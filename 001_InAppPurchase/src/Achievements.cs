using System;

/// <summary>
/// Serializable so Unity can store and show these public counters.
/// </summary>
[System.Serializable]
public class Achievements
{
    public int bronze;
    public int silver;
    public int gold;
    //max at each of the characters level
    public int maxCharcterLevel;
    //5v5 with same monsters
    public int sameOpponentChallenges;
    //monsters required to challenge 
    public int friendChallenges;
}
