using UnityEngine;

public class CoinJourneyItem : JourneyItem
{

}
