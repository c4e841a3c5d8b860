using UnityEngine;

public static class UTools
{
    public static void DeactivateComponents<T>(Transform root) where T : Behaviour
    {
        foreach (T component in root.GetComponentsInChildren<T>(true))
            component.enabled = false;
    }

    /// <summary>Sounds are played as one-shots that the game does not follow, so none is found playing.</summary>
    public static bool IsAnyClipPlaying(AudioClip[] clips)
    {
        return false;
    }

    public static void PlaySound(AudioClip[] clips)
    {
        clips.PlayRandomly();
    }

    public static bool ReferenceIsNull(object reference)
    {
        return ReferenceEquals(reference, null);
    }
}
