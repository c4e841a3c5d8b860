using UnityEngine;

/// <summary>
/// The game's named animation curves.
/// </summary>
public static class AnimationCurves
{
    /// <summary>The curve of that name; a straight one for a name it does not know.</summary>
    public static AnimationCurve Get(string name)
    {
        switch (name)
        {
            case "SoftSlideInX":
                return new AnimationCurve(new Keyframe(0f, 0f) { outTangent = 2f }, new Keyframe(1f, 1f));
            default:
                return new AnimationCurve(new Keyframe(0f, 0f) { outTangent = 1f }, new Keyframe(1f, 1f) { inTangent = 1f });
        }
    }
}
