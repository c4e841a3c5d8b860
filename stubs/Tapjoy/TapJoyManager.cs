// Stand-in for the game's Tapjoy manager over the Tapjoy SDK, an ad and offer-wall service that is not available
// here: asking for the currency earned on the offer wall finds none.
using UnityEngine;

public class TapJoyManager
{
	static TapJoyManager _instance;

	public static TapJoyManager Instance
	{
		get { return _instance ?? (_instance = new TapJoyManager()); }
	}

	public void RequestCurrency()
	{
		Debug.Log("Tapjoy: no currency earned on the offer wall");
	}
}
