using UnityEngine;

/// <summary>
/// Vehicle weapon controller for tanks
/// </summary>
public class TankWeaponController : MonoBehaviour
{

	/// <summary>
	/// Tank cannon barrel (nozzle) to shoot from
	/// </summary>
	public Transform Nozzle;

	/// <summary>
	/// Prefab to instantiate for a tank projectile for this tank to fire
	/// </summary>
	public TankProjectile ProjectilePrefab;

	/// <summary>
	/// Unity still calls Update every frame, even with an empty body.
	/// </summary>
	private void Update()
	{
	}
}
