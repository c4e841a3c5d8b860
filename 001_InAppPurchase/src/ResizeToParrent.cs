/*
 * Sizes a UI widget to match its parent panel. ResizeToPanel looks up the UIRect on this object
 * and, if it is a widget whose parent carries a UIPanel, copies the panel's width unless the style
 * is Vertical and its height unless the style is Horizontal. Update and SetAnchors do nothing.
 */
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

	/// <summary>The widget takes its parent panel's size, in the directions of its style.</summary>
	public void ResizeToPanel()
	{
		rectangle = GetComponent<UIRect>();
		UIWidget widget = rectangle as UIWidget;
		UIPanel panel = transform.parent == null ? null : transform.parent.GetComponent<UIPanel>();
		// A non-widget rect, a missing parent or a parent without a panel leaves the size
		// unchanged.
		if (widget == null || panel == null)
			return;
		if (style != Style.Vertical)
			widget.width = (int)panel.width;
		if (style != Style.Horizontal)
			widget.height = (int)panel.height;
	}

	public void SetAnchors(Style style, Transform parent, UIRect.AnchorUpdate updateAnchors) {
	}
}
