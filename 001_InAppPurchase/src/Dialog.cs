using System;
using UnityEngine;

/// <summary>
/// A dialog that shows a header, a body and a confirm button, and runs the action it was given on confirm.
/// </summary>
public class Dialog : MonoBehaviour
{
    public StringID header;
    public StringID body;
    public StringID confirm;
    public int errorIndex;
    Action _onConfirm;

    public void Show(StringID header, StringID body, StringID confirm, Action onConfirm)
    {
        this.header = header;
        this.body = body;
        this.confirm = confirm;
        _onConfirm = onConfirm;
        gameObject.SetActive(true);
    }

    public void Confirm()
    {
        gameObject.SetActive(false);
        if (_onConfirm != null)
            _onConfirm();
    }
}
