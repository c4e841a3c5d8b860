using System;
using UnityEngine;

public static class Extensions
{
    /// <summary>Calls the action when the object is tapped.</summary>
    public static void OnTap(this GameObject go, Action<GameObject> action)
    {
        UIEventListener.Get(go).onClick += (tapped) => action(tapped);
    }

    /// <summary>Lets the collider take taps, or not.</summary>
    public static void Show(this Collider collider, bool show)
    {
        collider.enabled = show;
    }
}
