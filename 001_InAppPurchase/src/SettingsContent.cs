using System;
using UnityEngine;

/// <summary>
/// The settings tab: its content, and the audio drop-down that slides out of it.
/// </summary>
public class SettingsContent : UIModule
{
    [SerializeField] private GameObject content;

    public SlideInSlideOut audioInSlideOut;

    public event Action<float> OnEffectsSoundVolumeChanged;

    public void ShowHideContent(bool show)
    {
        content.SetActive(show);
    }

    public void DontShow()
    {
        ShowHideContent(false);
    }

    /// <summary>The audio drop-down goes back, without sliding, to closed.</summary>
    public void ResetAnimation()
    {
        audioInSlideOut.SetOpenState(Tweener.InternalState.Starting);
    }

    public void CloseAnyOpenedDropdown()
    {
        audioInSlideOut.HideAndDontSaveState();
    }
}
