/*
 * Journey item that declares only the coin kinds x1 and x300.
 */
using UnityEngine;

public class CoinJourneyItem : JourneyItem
{
    public enum CoinJourneyItemType
    {
        x1,
        x300
    }
}
