using UnityEngine;

/// <summary>
/// The scene object under which a pool keeps its items out of view.
/// </summary>
public class ClearPool : MonoBehaviour
{
}
