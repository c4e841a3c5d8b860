// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenScale, TweenPosition, TweenTransform) and EventDelegate: a tween runs
// while it is enabled, moving its factor with the frames over its duration, and runs its onFinished delegates at
// the end. TweenTransform goes from one transform's place to another's; UpdateTargetVector takes the target's
// place anew.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback _callback;
	bool _oneShot;

	public EventDelegate(Callback callback)
	{
		_callback = callback;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
	{
		var added = new EventDelegate(callback) { _oneShot = oneShot };
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (var eventDelegate in list.ToArray())
		{
			if (eventDelegate._oneShot)
				list.Remove(eventDelegate);
			eventDelegate._callback();
		}
	}
}

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only Linear is defined here, and the method field is never read, so animationCurve alone
	/// shapes the tween; NGUI's UITweener also offers easing methods such as EaseIn, EaseOut and
	/// EaseInOut and applies the chosen one.
	/// </summary>
	public enum Method
	{
		Linear
	}

	public Method method = Method.Linear;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float _factor;
	bool _forward = true;

	public void Play(bool forward)
	{
		_forward = forward;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	public void ResetToBeginning()
	{
		_factor = _forward ? 0f : 1f;
		Sample();
	}

	void Update()
	{
		_factor = Mathf.Clamp01(_factor + (_forward ? 1f : -1f) * (duration > 0f ? Time.deltaTime / duration : 1f));
		Sample();
		if (_factor == (_forward ? 1f : 0f)) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	void Sample()
	{
		OnUpdate(animationCurve.Evaluate(_factor));
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		var widget = GetComponent<UIWidget>();
		if (widget)
			widget.alpha = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	Vector3 _fromPosition, _toPosition, _fromScale, _toScale;
	Quaternion _fromRotation, _toRotation;
	bool _started;

	public void UpdateTargetVector()
	{
		_toPosition = to.position;
		_toRotation = to.rotation;
		_toScale = to.localScale;
	}

	protected override void OnUpdate(float factor)
	{
		if (!_started) {
			_started = true;
			_fromPosition = from.position;
			_fromRotation = from.rotation;
			_fromScale = from.localScale;
			UpdateTargetVector();
		}
		transform.position = _fromPosition + (_toPosition - _fromPosition) * factor;
		transform.rotation = Quaternion.Lerp(_fromRotation, _toRotation, factor);
		transform.localScale = _fromScale + (_toScale - _fromScale) * factor;
	}
}
