using UnityEngine;

/// <summary>
/// A tank's shell.
/// </summary>
public class TankProjectile : MonoBehaviour
{
}
