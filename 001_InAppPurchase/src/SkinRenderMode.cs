/// <summary>
/// Whether a skin renders in its original colours or in grayscale.
/// </summary>
public enum SkinRenderMode
{
    Origin,
    GrayScale
}
