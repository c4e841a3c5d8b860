/*
 * Serializable record of two integer rewards, rewardWinner and rewardLooser.
 */
using System;

[System.Serializable]
public class Costs
{
    public int rewardWinner;

    public int rewardLooser;
}
