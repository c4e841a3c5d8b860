using UnityEngine;

/// <summary>
/// A fighter in the arena.
/// </summary>
public class Character : MonoBehaviour
{
}
