/*
 * An internal class built from an array of positions plus a collider size and center.
 */
using UnityEngine;

internal class CharacterSetupData
{
	public CharacterSetupData(Vector3[] positions, Vector3 colliderSize, Vector3 colliderCenter)
	{
	}
}
