using UnityEngine;

/// <summary>
/// The orthographic camera of the UI.
/// </summary>
public static class MyOrthoCam
{
    public static Vector3 DEFAULT_POSIITON
    {
        get { return new Vector3(0f, 0f, -100f); }
    }
}
