using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A part of a screen that is set up once and then shown and hidden.
/// </summary>
public class UIModule : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Runs the action on the next frame.</summary>
    public Coroutine StartCoroutine(Action action)
    {
        return StartCoroutine(NextFrame(action));
    }

    IEnumerator NextFrame(Action action)
    {
        yield return null;
        action();
    }
}
