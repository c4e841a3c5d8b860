using System;
using UnityEngine;

public static class Extensions
{
    /// <summary>Calls the action when the object is tapped.</summary>
    public static void OnTap(this GameObject go, Action<GameObject> action)
    {
        UIEventListener.Get(go).onClick += (tapped) => action(tapped);
    }

    public static void OnTap(this Component component, Action<GameObject> action)
    {
        component.gameObject.OnTap(action);
    }

    /// <summary>Plays one of the clips at random; gives its name.</summary>
    public static string PlayRandom(this Animation animation, AnimationClip[] clips, float fadeLength)
    {
        animation.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
        animation.Play();
        return animation.clip.name;
    }

    /// <summary>Plays one of the sounds at random.</summary>
    public static void PlayRandomly(this AudioClip[] clips)
    {
        if (clips.Length > 0)
            AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)], Vector3.zero);
    }

    /// <summary>The value rounded to a whole multiple of the step.</summary>
    public static int RoundTo(this float value, int step)
    {
        return (int)Math.Round(value / step) * step;
    }

    /// <summary>Starts the game's tween on the object (see Tweener).</summary>
    public static Tweener Tween(this GameObject go, string name, float duration, Action<Tweener.InternalState, float> animate, Action<Tweener.InternalState> finished)
    {
        Tweener tweener = go.AddComponent<Tweener>();
        tweener.Begin(duration, animate, finished);
        return tweener;
    }

    /// <summary>Stops the collider taking taps while its object stays as it is.</summary>
    public static void FakeDisableIfNotDeactivated(this Collider collider)
    {
        if (collider.gameObject.activeSelf)
            collider.enabled = false;
    }

    public static void FakeEnableIfNotActivated(this Collider collider)
    {
        if (collider.gameObject.activeSelf)
            collider.enabled = true;
    }

    /// <summary>Lets the collider take taps, or not.</summary>
    public static void Show(this Collider collider, bool show)
    {
        collider.enabled = show;
    }
}
