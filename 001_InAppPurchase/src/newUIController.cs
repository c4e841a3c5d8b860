using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's UI: its global modules, the pop-up panel and the toasts on screen.
/// </summary>
public class newUIController : MonoBehaviour
{
    public static newUIController instance;

    public List<StandardToast> toasts = new List<StandardToast>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>A pop-up (an alert) is on screen.</summary>
    public bool IsPopupPanelVisible
    {
        get { return GameObject.Find("AlertModal") != null; }
    }

    /// <summary>The global module of that type that is on screen, or null.</summary>
    public T GetUIGlobalModule<T>() where T : UIGlobalModule
    {
        foreach (T module in FindObjectsOfType<T>())
            if (module.gameObject.activeInHierarchy)
                return module;
        return null;
    }

    public void AddToast(StandardToast toast)
    {
        toasts.Add(toast);
    }
}
