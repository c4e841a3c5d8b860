using System;
using Object = UnityEngine.Object;

/// <summary>
/// Every Frame Animation Event.  Base class for any event that should run every frame and has a start and end frame.
/// </summary>
public abstract class EveryFrameAnimEvent : ICloneable<EveryFrameAnimEvent>
{
	public bool started;
	public float start;
	public float end;

	/// <summary>
	/// Invoked every frame between start and end frame.
	/// </summary>
	/// <returns><c>true</c>, if we're done with this event, <c>false</c> otherwise.</returns>
	/// <param name="character">Character.</param>
	/// <param name="anim">Anim.</param>
	/// <param name="normalizedProgress">Normalized progress.</param>
	/// <param name="isCrossfading">Is crossfading.</param>
	public abstract bool PlayEveryFrame(Character character, Anim anim, float normalizedProgress, bool isCrossfading);

	/// <summary>
	/// No-op by default; override only when an event needs setup for its character and anim.
	/// </summary>
	public virtual void Init(Character character, Anim anim)
	{

	}

	/// <summary>
	/// Each subclass must copy its own fields, including started, start and end; the base class
	/// supplies no copying.
	/// </summary>
	public abstract EveryFrameAnimEvent Clone();
}
