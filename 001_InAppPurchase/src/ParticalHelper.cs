using UnityEngine;

/// <summary>
/// The particles of a health bar.
/// </summary>
public class ParticalHelper : MonoBehaviour
{
}
