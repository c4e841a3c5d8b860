/*
 * Flashes a sprite: MakeFlash enables it at alpha 0 and starts a coroutine that raises alpha to 1,
 * fades it back to 0 and then disables the sprite.
 */
using System.Collections;
using UnityEngine;
using UnityUtilities;

public class WhiteThingy : UIModule
{
    private const float FLASH_FADE_SPEED = 10f;
    private const float START_ALPHA = 0f;
    private const float MAX_ALPHA = 1f;

    [SerializeField] UISprite sprite;

    float totalLenghtFactor = 7.25f;

    public override void Show()
    {
        base.Show();
    }

    public void MakeFlash()
    {
        sprite.SafeSetEnabled(true);
        sprite.alpha = START_ALPHA;

        StartCoroutine(cFlash());
    }

    IEnumerator cFlash()
    {
        float normalizedValue = START_ALPHA;
        float flashInLength = 0.25f / GameState.Local.timeScale;

        while (normalizedValue < MAX_ALPHA)
        {
            // flashInLength is 0.25 / timeScale, so timeScale cancels out. Each frame adds
            // deltaTime * 7.25 / 0.25 = deltaTime * 29, so alpha reaches 1 in about 0.034 s.
            normalizedValue += Time.deltaTime * totalLenghtFactor / (GameState.Local.timeScale * flashInLength);
            sprite.alpha = normalizedValue;
            yield return null;
        }
        sprite.alpha = MAX_ALPHA;

        while (normalizedValue > START_ALPHA)
        {
            // Fades at 10 / timeScale per second, which takes 0.1 s at timeScale 1 and 0.2 s at
            // 0.5.
            normalizedValue -= Time.deltaTime * FLASH_FADE_SPEED / GameState.Local.timeScale;
            sprite.alpha = normalizedValue;
            yield return null;
        }
        sprite.alpha = START_ALPHA;
        sprite.SafeSetEnabled(false);
    }
}
