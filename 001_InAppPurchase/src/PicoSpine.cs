using UnityEngine;

/// <summary>
/// An animated (Spine) figure of the tutorial.
/// </summary>
public class PicoSpine : MonoBehaviour
{
}
