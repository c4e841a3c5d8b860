using System;
using UnityEngine;

/// <summary>
/// The game's own tween (GameObject.Tween): each frame it calls animate with its state and a factor from 0 to 1 over
/// its duration, then finished with FinishedByReachingToDestination, or with Ended when it is destroyed before.
/// </summary>
public class Tweener : MonoBehaviour
{
    public enum InternalState
    {
        Starting,
        Started,
        StartingToEnd,
        Ended,
        FinishedByReachingToDestination
    }

    float _duration;
    float _time;
    Action<InternalState, float> _animate;
    Action<InternalState> _finished;

    internal void Begin(float duration, Action<InternalState, float> animate, Action<InternalState> finished)
    {
        _duration = duration;
        _animate = animate;
        _finished = finished;
        // Animate runs once with Starting and 0 before the first Update.
        _animate(InternalState.Starting, 0f);
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (_time < _duration)
        {
            // The factor is elapsed time over duration: 0.25 s into a 1 s tween gives 0.25.
            _animate(InternalState.Started, _time / _duration);
            return;
        }
        // The last call always passes exactly 1, however far the time went past the duration.
        _animate(InternalState.StartingToEnd, 1f);
        End(InternalState.FinishedByReachingToDestination);
    }

    public void Destroy()
    {
        End(InternalState.Ended);
    }

    void End(InternalState state)
    {
        // After the first end, enabled is false, so finished runs only once.
        if (!this || !enabled)
            return;
        enabled = false;
        // Unity removes the component at the end of the frame; finished still runs now.
        Destroy(this);
        if (_finished != null)
            _finished(state);
    }
}
