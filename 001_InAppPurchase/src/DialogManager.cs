/*
 * Sends each kind of message to one of three Dialog components assigned in the scene. The retry
 * dialog is reached statically through UIController's instance, so callers need no DialogManager
 * reference.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows the scene's error, in-app purchase and retry dialogs.
/// </summary>
public class DialogManager : MonoBehaviour
{
    public Dialog errorDialog;
    public Dialog iapDialog;
    public Dialog retryDialog;

    public void ShowErrorDialog(StringID header, StringID body, int errorIndex)
    {
        // The error dialog gets no confirm action, so confirming it only hides it, and its button
        // text is always SERVER_RETRY.
        errorDialog.Show(header, body, StringID.SERVER_RETRY, null);
        // errorIndex is set after Show because Show does not touch that field.
        errorDialog.errorIndex = errorIndex;
    }

    public void ShowIAPDialog(Action retry, StringID header, StringID body, StringID confirm)
    {
        iapDialog.Show(header, body, confirm, retry);
    }

    public static void ShowRetryDialog(StringID header, StringID body, StringID confirm, Action retry)
    {
        UIController.instance.dialogManager.retryDialog.Show(header, body, confirm, retry);
    }
}
