using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class F
{
    /// <summary>The camera that draws the panel's layer.</summary>
    public static Camera NGUICameraForPanel(UIPanel panel)
    {
        // Returns the first camera found on the panel's layer; it gives null when no camera shares
        // that layer.
        foreach (Camera camera in Object.FindObjectsOfType<Camera>())
            if (camera.gameObject.layer == panel.gameObject.layer)
                return camera;
        return null;
    }

    /// <summary>Runs the coroutine on the behaviour, or on the scene's coroutine manager.</summary>
    public static void EnumerateCoroutine(IEnumerator routine, MonoBehaviour runner = null)
    {
        (runner ?? CoroutineManager.Instance).StartCoroutine(routine);
    }

    /// <summary>Plays the clip once; the delegates added to the list run when it has played.</summary>
    public static List<EventDelegate> OneOff(AudioClip clip)
    {
        // The list is returned before the clip ends, so delegates added after this call still run.
        List<EventDelegate> onPlayed = new List<EventDelegate>();
        AudioSource.PlayClipAtPoint(clip, Vector3.zero);
        CoroutineManager.Instance.StartCoroutine(RunAfterPlayed(clip, onPlayed));
        return onPlayed;
    }

    static IEnumerator RunAfterPlayed(AudioClip clip, List<EventDelegate> onPlayed)
    {
        // Waits the clip's length in scaled game time, then runs everything added to the list
        // meanwhile.
        yield return new WaitForSeconds(clip.length);
        EventDelegate.Execute(onPlayed);
    }
}
