using System;

/// <summary>
/// Easing curves: a type of curve, eased in, out or both ways.
/// </summary>
public static class Easing
{
    public enum Type
    {
        Linear,
        SineIn,
        SineOut
    }

    public enum EaseMode
    {
        In,
        Out,
        InOut
    }

    /// <summary>The eased progress for a time from 0 to 1.</summary>
    public static float Ease(Type type, EaseMode mode, float t)
    {
        if (type == Type.Linear)
            return t;
        switch (mode)
        {
            case EaseMode.In: return 1f - (float)Math.Cos(t * Math.PI / 2);
            case EaseMode.Out: return (float)Math.Sin(t * Math.PI / 2);
            default: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
        }
    }
}
