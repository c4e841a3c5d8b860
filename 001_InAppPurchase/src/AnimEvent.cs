/// <summary>
/// Something that happens at a point of an animation.
/// </summary>
public abstract class AnimEvent
{
}
