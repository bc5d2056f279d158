using UnityEngine;

/// <summary>
/// The truck that brings the bin; doesTruckStop tells the bin whether it may drop coins.
/// </summary>
public class SpawnedTruckWeaponScirpt : WeaponScript {
	public bool doesTruckStop;
}
