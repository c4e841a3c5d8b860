using UnityEngine;

public static class ResourceUtils
{
    /// <summary>The image of that name in Resources/Images, or null.</summary>
    public static Texture2D LoadImage(string name)
    {
        return string.IsNullOrEmpty(name) ? null : Resources.Load<Texture2D>("Images/" + name);
    }
}
