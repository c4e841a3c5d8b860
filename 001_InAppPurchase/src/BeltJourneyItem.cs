/*
 * Journey item with a glove object and a key object: AccessoryGlove and AccessoryKey each show one
 * and hide the other, and Tapped forwards to PlayPressed.
 */
using UnityEngine;

public class BeltJourneyItem : JourneyItem
{
    [SerializeField]
    private GameObject accessoryGlove;
    [SerializeField]
    private GameObject accessoryKey;

    public UISprite insigniaImage;
    public Transform[] stancePlaceholders;

    public void AccessoryGlove()
    {
        accessoryGlove.SetActive(true);
        accessoryKey.SetActive(false);
    }

    public void AccessoryKey()
    {
        accessoryGlove.SetActive(false);
        accessoryKey.SetActive(true);
    }

    public void Tapped()
    {
        PlayPressed();
    }
}
