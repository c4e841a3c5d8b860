/*
 * Tutorial panel with element labels, a message, a tap-to-continue label and tween, and a blocker
 * collider. OnClick fake-disables the blocker, while ClearClick fake-enables it, empties the
 * message and drops the stored onClick action.
 */
using System;
using UnityEngine;

public class TutorialRPSDescription : UIModule
{
    [SerializeField] private UILabel earthLabel;
    [SerializeField] private UILabel fireLabel;
    [SerializeField] private UILabel shadowLabel;
    [SerializeField] private TweenAlpha taptocontinueDelay;
    [SerializeField] private UILabel message;
    [SerializeField] private UILabel tapToContinue;
    [SerializeField] private BoxCollider blocker;

    private Action onClick;

    public override void Init()
    {
    }

    public void Show(string messageText, Action onclickAction)
    {
    }

    public override void Hide()
    {
        base.Hide();
    }

    void OnClick(GameObject go)
    {
        blocker.FakeDisableIfNotDeactivated();
    }

    void ClearClick()
    {
        blocker.FakeEnableIfNotActivated();
        message.text = "";
        onClick = null;
    }
}
