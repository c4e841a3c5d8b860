// Stand-in for NGUI's UIEventListener: NGUI's input sends OnClick to the object that is tapped, and the listener
// calls its onClick delegate; the host taps with SendMessage("OnClick", null).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}
