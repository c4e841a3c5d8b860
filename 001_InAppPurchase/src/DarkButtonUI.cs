using UnityEngine;

/// <summary>
/// A button drawn on the dark background.
/// </summary>
public class DarkButtonUI : MonoBehaviour
{
}
