using UnityEngine;

/// <summary>
/// A row of the challenges list.
/// </summary>
public class OpponentRoundItem : MonoBehaviour
{
}
