using System;
using System.Collections;
using UnityEngine;

public static class GameTweenerModule
{
    /// <summary>Calls update with a factor from 0 to 1 over the duration, frame by frame, on the target's behaviour, then finished.</summary>
    public static void TweenValue(Component target, float duration, Action<float> update, Action finished)
    {
        ((MonoBehaviour)target).StartCoroutine(Tween(duration, update, finished));
    }

    static IEnumerator Tween(float duration, Action<float> update, Action finished)
    {
        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            update(time / duration);
            yield return null;
        }
        update(1f);
        if (finished != null)
            finished();
    }
}
