using UnityEngine;

/// <summary>
/// Marks a character's icon as the Paper kind's.
/// </summary>
public class PaperCharacter : MonoBehaviour
{
}
