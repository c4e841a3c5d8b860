using UnityEngine;

/// <summary>
/// Marks a character's icon as the Scissors kind's.
/// </summary>
public class ScissorsCharacter : MonoBehaviour
{
}
