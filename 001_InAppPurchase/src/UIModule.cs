using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A part of a screen that is set up once and then shown and hidden.
/// </summary>
public class UIModule : MonoBehaviour
{
    /// <summary>Which player's (0 or 1) module this is, where each has one.</summary>
    public int UserIndex { get; set; }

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

    public virtual void Open(Action done = null)
    {
        Show();
        if (done != null)
            done();
    }

    /// <summary>Hides the module, then calls done; a module that animates its closing may skip that when immediately.</summary>
    public virtual void Close(Action done = null, bool immediately = false)
    {
        Hide();
        if (done != null)
            done();
    }

    public void Close(bool immediately)
    {
        Close(null, immediately);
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
