using UnityEngine;

public class BeltJourneyItem : JourneyItem
{
  
}
