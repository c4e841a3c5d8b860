using UnityEngine;

/// <summary>
/// A rotation taken into a platform's convention.
/// </summary>
public class Rotation
{
    readonly Quaternion _rotation;

    public Rotation(Quaternion rotation, Coord coord)
    {
        _rotation = coord.Convert(rotation);
    }

    public static explicit operator Quaternion(Rotation rotation)
    {
        return rotation._rotation;
    }
}
