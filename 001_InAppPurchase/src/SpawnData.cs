/*
 * Serializable spawn settings: minimum and maximum waves and coins, plus totalCoins.
 */
using System;

[Serializable]
public class SpawnData
{
    public int minWaves;

    public int maxWaves;

    public int minCoins;

    public int maxCoins;

    public int totalCoins;
}
