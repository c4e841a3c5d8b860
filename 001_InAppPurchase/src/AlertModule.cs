using System;
using UnityEngine;

/// <summary>
/// A modal alert, the scene object named "AlertModal": it shows a message until the player dismisses it.
/// </summary>
public class AlertModule : MonoBehaviour
{
    public string message { get; private set; }
    public Action onHide { get; set; }

    public static AlertModule CreateAlertModal(string title, string message, AlertOptions options)
    {
        // A non-null options.message replaces the message argument; options itself must not be
        // null.
        return CreateAlertModal(title, options.message ?? message, "");
    }

    public static AlertModule CreateAlertModal(string title, string message, string button)
    {
        AlertModule alert = new GameObject("AlertModal").AddComponent<AlertModule>();
        alert.message = message;
        return alert;
    }

    /// <summary>The player dismisses the alert.</summary>
    public void Hide()
    {
        // Destroy takes effect at the end of the frame, so onHide still runs while the object
        // exists.
        Destroy(gameObject);
        if (onHide != null)
            onHide();
    }
}
