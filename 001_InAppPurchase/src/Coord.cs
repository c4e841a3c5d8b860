using UnityEngine;

/// <summary>
/// A platform's rotation convention: the sign that each axis's angle takes there.
/// </summary>
public class Coord
{
    readonly Vector3 _signs;

    Coord(Vector3 signs)
    {
        _signs = signs;
    }

    public static readonly Coord WP8 = new Coord(new Vector3(1f, 1f, 1f));

    /// <summary>A rotation by two angles about the axes other than the one given (0 x, 1 y, 2 z), in the convention.</summary>
    public static Quaternion Point3(Coord coord, int axis, float first, float second)
    {
        Vector3 angles = axis == 0 ? new Vector3(0f, first, second) : axis == 1 ? new Vector3(first, 0f, second) : new Vector3(first, second, 0f);
        return Quaternion.Euler(Vector3.Scale(angles, coord._signs));
    }

    internal Quaternion Convert(Quaternion rotation)
    {
        return Quaternion.Euler(Vector3.Scale(rotation.eulerAngles, _signs));
    }
}
