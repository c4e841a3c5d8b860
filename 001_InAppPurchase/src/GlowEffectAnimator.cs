/*
 * Pulses a UI widget each frame by adding up to 27 units to the width and height it had at Awake.
 * The amount follows the absolute sine of real time divided by 1.2, so one pulse lasts about 3.77
 * seconds.
 */
using UnityEngine;

public class GlowEffectAnimator : MonoBehaviour
{
    int originalWidth = 0;
    int originalHeight = 0;

    UIWidget wid;
    float speed = 1.2f;

    private void Awake()
    {
        wid = GetComponent<UIWidget>();

        originalWidth = wid.width;
        originalHeight = wid.height;
    }

    private void Update()
    {
        wid.width = originalWidth + Mathf.RoundToInt(27 * Mathf.Abs(Mathf.Sin(Time.realtimeSinceStartup / speed)));
        wid.height = originalHeight + Mathf.RoundToInt(27 * Mathf.Abs(Mathf.Sin(Time.realtimeSinceStartup / speed)));
    }
}
