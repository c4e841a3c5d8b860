using System;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class IAnim : AnimEvent
{
    /// <summary>
    /// Adds the event to the the passed in trigger type.
    /// </summary>
    /// <param name="ev">Ev.</param>
    /// <param name="type">Type.</param>
    public abstract void AddEventToTrigger(AnimEvent ev, Anim.EventTrigger type, params Anim.EventGroups[] groups);

    /// <summary>
    /// Adds an every frame event to the anim that called this method.
    /// </summary>
    /// <param name="ev">Ev.</param>
    public abstract void AddEveryFrameEvent(EveryFrameAnimEvent ev, Anim.EventTrigger type = Anim.EventTrigger.Start, Anim.EventTrigger endType = Anim.EventTrigger.Start);

    /// <summary>
    /// Adds the event trigger at the indicated frame.
    /// </summary>
    /// <param name="trigger">Trigger.</param>
    /// <param name="type">Type.</param>
    public abstract void AddEventTriggerAt(float trigger, Anim.EventTrigger type);

    /// <summary>
    /// Adds the event at the given frame.  This will trigger the event regardless of the frame rate changes due to efficiency.
    /// </summary>
    /// <param name="trigger">Trigger.</param>
    /// <param name="ev">Ev.</param>
    public abstract void AddEventAt(float trigger, AnimEvent ev, params Anim.EventGroups[] groups);

    /// <summary>
    /// Tells the character to start this animation after the followup animation anim
    /// </summary>
    /// <param name="anim">anim.</param>
    public abstract void SetNext(params IAnim[] anim);

    public abstract void SetCrossfadeFrames(float frames);

    /// <summary>
    /// This overload takes only the upper bound; how the lower bound is chosen is left to the
    /// subclass.
    /// </summary>
    public abstract void SetSpeed(float max);

    public abstract void SetSpeed(float min, float max);

    /// <summary>
    /// Removes all events that fit the given predicate.
    /// </summary>
    /// <param name="predicate">Predicate.</param>
    public abstract void RemoveAll(Predicate<TriggerAndEvent> predicate);

    /// <summary>
    /// Checks our trigger events to see if any of them match the given predicate.
    /// </summary>
    /// <returns>Event triggers.</returns>
    /// <param name="predicate">Predicate.</param>
    public abstract T Find<T>(Predicate<TriggerAndEvent> predicate) where T : AnimEvent;

    /// <summary>
    /// Counterpart of Find for every-frame events; T must derive from EveryFrameAnimEvent.
    /// </summary>
    public abstract T FindEveryFrameEvemt<T>(Predicate<EveryFrameAnimEvent> predicate) where T : EveryFrameAnimEvent;

    public abstract bool HasTriggerEvent(Anim.EventTrigger triggerType);

    /// <summary>
    /// Pair with HasTriggerEvent; what this returns for a missing trigger is left to the subclass.
    /// </summary>
    public abstract float GetTriggerFrame(Anim.EventTrigger triggerType);
}
