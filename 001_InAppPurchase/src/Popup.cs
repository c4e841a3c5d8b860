using UnityEngine;

/// <summary>
/// A pop-up of the tutorial.
/// </summary>
public class Popup : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
