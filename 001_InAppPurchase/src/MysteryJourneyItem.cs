/*
 * A JourneyItem with no behaviour of its own beyond the base class.
 */
using UnityEngine;

public class MysteryJourneyItem : JourneyItem
{
	public MysteryJourneyItem()
	{
	}
}
