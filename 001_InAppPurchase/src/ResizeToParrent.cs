using UnityEngine;

[RequireComponent(typeof(UIRect))]
public class ResizeToParrent : MonoBehaviour {

	public enum Style : int
	{
		Both = 0,
		Horizontal = 1,
		Vertical = 2,
	}
	
	[SerializeField]
	public Style style;

	[SerializeField]
	public UIRect.AnchorUpdate updateAnchors;

    private UIRect rectangle;

	public void Update()
	{
	}

	public void SetAnchors(Style style, Transform parent, UIRect.AnchorUpdate updateAnchors) {
	}
}
