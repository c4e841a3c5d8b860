/// <summary>
/// Plain holder of sprite names, label text, style and surrender and click flags for an opponent
/// entry.
/// </summary>
public class OpponenetEnteryValues
{
	public string spriteName;
	public string normalSpriteName;
	public string pressedSpriteName;

	public string labelTextName;

	public Style style;

	public bool allowSurender;
	public bool clickAble;
}
