/*
 * Draws a fighter's two accuracy bars, "spam" and "precision", over a background bar, setting both
 * the fill amount and the pixel width of each. The two setters drive the bars from outside, and
 * DoSpamThenPrecision animates them over a given time. Show and Hide only switch the object on and
 * off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnergyBar:UIModule
{

#pragma warning disable 0168, 0219

    [SerializeField]
    private UISprite bgfiller;
    [SerializeField]
    private UISprite accFiller;
    [SerializeField]
    private UISprite bgBar;
    [SerializeField]
    private UISprite accBarPrec;
    [SerializeField]
    private UISprite accBarSpam;

#pragma warning restore 0168, 0219	

    private CharacterInRound _fighter;
    private const int BAR_WIDTH = 286;
    private List<GameObject> _comboMarkers;
    public override void Show()
    {
        Reset();
    }

    IEnumerator DoSpamThenPrecision(float spamSeconds)
    {
        float beginTime = Time.time;
        accBarSpam.fillAmount = 0f;
        accBarPrec.fillAmount = 0f;
        // At t = 0 these Lerps give the background bar's width for spam and 0 for precision.
        accBarSpam.width = (int)Mathf.Lerp(bgBar.width, 0, 0);
        accBarPrec.width = (int)Mathf.Lerp(0, BAR_WIDTH, 0);
        while (Time.time < beginTime + spamSeconds) {
            // Over the run, spam shrinks from 286 to 0 while precision grows from 0 to 286; at
            // factor 0.5 both are 143. The int cast truncates.
            float factor = (Time.time - beginTime) / spamSeconds;
            accBarSpam.fillAmount = factor;
            accBarSpam.width = (int)Mathf.Lerp(BAR_WIDTH, 0, factor);
            accBarPrec.width = (int)Mathf.Lerp(0, BAR_WIDTH, factor);
            yield return null;
        }
        // Both fills end at 1, even if the last frame's factor was below 1.
        accBarSpam.fillAmount = 1f;
        accBarPrec.fillAmount = 1f;
        yield break;
    }

    public float accBarPrecFactor{
        set{
            accBarPrec.fillAmount = value;
            // Width moves from the background bar's width at 0 to 286 at 1.
            accBarPrec.width = (int)Mathf.Lerp(bgBar.width,BAR_WIDTH, value);
        }
    }

    public float accBarSpamFactor{
        set{
            accBarSpam.fillAmount = value;
            accBarSpam.width = (int)Mathf.Lerp(bgBar.width,0, value);
            // Setting spam also empties and zero-widths the precision bar.
            accBarPrec.fillAmount = 0f;
            accBarPrec.width = (int)Mathf.Lerp(0,BAR_WIDTH, 0);
        }
    }

    void Reset()
    {
        gameObject.SetActive(true);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    public void HighlightComboMarker(int index)
    {
    }
}
