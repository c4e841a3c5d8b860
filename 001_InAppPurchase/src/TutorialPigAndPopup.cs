/*
 * Tutorial module with left and right placeholders for a popup and a sensei. Hide hides the popup
 * and removes spine objects from the active side.
 */
using System;
using UnityEngine;
using UnityUtilities;

public class TutorialPigAndPopup : UIGlobalModule
{
    [SerializeField] private GameObject popupPlaceHolderLeft;
    [SerializeField] private GameObject popupPlaceHolderRight;
    [SerializeField] private UITweener senseiPlaceholderLeft;
    [SerializeField] private UITweener senseiPlaceholderRight;
    Sensei _sensei;
    Popup _popup;

    public void Show(Camera newCamera, Func<SpeechBubblePopup.Sides, Popup> popupAction = null, SpeechBubblePopup.Sides side = SpeechBubblePopup.Sides.Left, bool slideIn = true)
    {
    }

    public override void Hide()
    {
        if (_popup != null)
            _popup.Hide();

        // The left placeholder is cleaned whenever it is active in the hierarchy; otherwise the
        // right one is.
        var popupPlaceholder = popupPlaceHolderLeft.activeInHierarchy ? popupPlaceHolderLeft : popupPlaceHolderRight;

        foreach (Transform child in popupPlaceholder.transform)
        {
            PicoSpine spine = child.GetComponent<PicoSpine>();
            if (spine != null)
            {
                // Destroy takes effect at the end of the frame, so destroying children inside this
                // loop does not disturb the iteration.
                Destroy(spine.gameObject);
            }
        }
        base.Hide();
    }
}
