using UnityEngine;

/// <summary>
/// The spinner that a screen shows while it waits.
/// </summary>
public class SpinnerModule : MonoBehaviour
{
}
