/*
 * Scenes.Spawn stores each prefab at its value, cast to int, before creating the weapon.
 */
using UnityEngine;

/// <summary>
/// Indexes GameController.weaponPrefabs.
/// </summary>
public enum WeaponType
{
	Kiss, Landmine, Lightning, Machete, Magnum, Tank, TortureWheel, TruckBin, ValentineCrapBear, ValentineCrapBox, Watermelon, WatermelonPiece
}
