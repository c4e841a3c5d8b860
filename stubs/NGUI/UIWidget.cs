// Stand-in for the NGUI toolkit's panels and widgets (UIRect, UIPanel, UIWidget, UILabel, UITexture, UISprite): they keep the state the game sets
// and reads (size, colour and alpha, depth, text, texture, sprite, fill); there is no renderer to draw them.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public enum AnchorUpdate
	{
		OnEnable,
		OnUpdate,
		OnStart
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}
}

/// <summary>A panel: the clipped view that its widgets are drawn in.</summary>
public class UIPanel : UIRect
{
	public float width { get; set; } = 100f;

	public float height { get; set; } = 100f;

	public Vector2 GetViewSize()
	{
		return new Vector2(width, height);
	}
}

public class UIWidget : UIRect
{
	public int width { get; set; } = 100;

	public int height { get; set; } = 100;

	public Color color { get; set; } = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	public int depth { get; set; }

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}

	/// <summary>Puts the widget on whole pixels at its own size, as there is no atlas to size it from.</summary>
	public void MakePixelPerfect()
	{
		var p = transform.localPosition;
		transform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), p.z);
		transform.localScale = Vector3.one;
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";

	/// <summary>The game's label styles (this game's NGUI adds them).</summary>
	public Style Style { get; set; }
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }

	public float fillAmount { get; set; } = 1f;
}
