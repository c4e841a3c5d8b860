// Stand-in for the NGUI toolkit's widgets (UIRect, UIWidget, UILabel, UISprite): they keep the state the game sets
// and reads (size, colour and alpha, depth, text, sprite, fill); there is no renderer to draw them.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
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
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }

	public float fillAmount { get; set; } = 1f;
}
