using UnityEngine;

/// <summary>
/// The tank's projectile: a plain weapon that the tank launches along its barrel.
/// </summary>
public class ArrowWeaponScript : WeaponScript {
}
