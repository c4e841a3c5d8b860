using UnityEngine;

/// <summary>
/// Marks a character's icon as the Rock kind's.
/// </summary>
public class RockCharacter : MonoBehaviour
{
}
