using System;

/// <summary>
/// Waits, frame by frame, while its condition holds, then runs its action: once, or each frame after if it loops.
/// </summary>
public class ActionLoop
{
    readonly Func<bool> _condition;
    readonly Action _action;

    public ActionLoop(Func<bool> condition, Action action)
    {
        _condition = condition;
        _action = action;
    }

    public bool loop { get; set; }

    /// <summary>True once the loop is done.</summary>
    public bool Step()
    {
        if (_condition())
            return false;
        _action();
        return !loop;
    }
}
