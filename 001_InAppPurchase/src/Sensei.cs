using UnityEngine;

/// <summary>
/// The tutorial's teacher.
/// </summary>
public class Sensei : MonoBehaviour
{
}
