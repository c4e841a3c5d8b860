/*
 * Drives transform tweens as coroutines. Each frame eases the elapsed fraction of the duration and
 * interpolates position, and in one tween also scale and rotation. At the end it snaps to the
 * exact end values and calls done. The extension method starts its coroutine on CoroutineManager,
 * while tweenCoroutine only returns an enumerator for the caller to run.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Eased tweens of a transform, frame by frame.
/// </summary>
public static class TransformTweens
{
    /// <summary>After the delay, moves from one place to the other while it scales to the given size and turns to the rotation.</summary>
    public static void tweenPositionScaleAndRotate(this Transform transform, Vector3 from, Vector3 to, Easing.Type type, Easing.EaseMode mode, float duration, float scale, float delay, Quaternion rotation, Action done)
    {
        CoroutineManager.Instance.StartCoroutine(PositionScaleAndRotate(transform, from, to, type, mode, duration, scale, delay, rotation, done));
    }

    static IEnumerator PositionScaleAndRotate(Transform transform, Vector3 from, Vector3 to, Easing.Type type, Easing.EaseMode mode, float duration, float scale, float delay, Quaternion rotation, Action done)
    {
        yield return new WaitForSeconds(delay);
        // Start scale and rotation are read after the delay, so changes made during the delay
        // become the starting values.
        Vector3 fromScale = transform.localScale;
        Quaternion fromRotation = transform.localRotation;
        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            float t = Easing.Ease(type, mode, time / duration);
            transform.localPosition = from + (to - from) * t;
            transform.localScale = fromScale + (Vector3.one * scale - fromScale) * t;
            transform.localRotation = Quaternion.Lerp(fromRotation, rotation, t);
            yield return null;
        }
        // The loop stops before time reaches duration, so the end is set exactly here. For
        // example, 0.5 s with 0.2 s frames eases at 0, 0.4 and 0.8 of the way. A duration of zero
        // skips the loop and jumps straight here.
        transform.localPosition = to;
        transform.localScale = Vector3.one * scale;
        transform.localRotation = rotation;
        if (done != null)
            done();
    }

    public static IEnumerator tweenCoroutine(this Transform transform, Vector3 to, Easing.Type type, Easing.EaseMode mode, float duration, Action done)
    {
        Vector3 from = transform.localPosition;
        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            transform.localPosition = from + (to - from) * Easing.Ease(type, mode, time / duration);
            yield return null;
        }
        transform.localPosition = to;
        if (done != null)
            done();
    }
}
