/*
 * Declares two enums, weapon array kinds and store categories, each defaulting to its first
 * member.
 */
using UnityEngine;

// enums
public enum WeaponArray {
    Melee, Projectile, BulletShell
}

public enum StoreCategory
{
    Coin, Boss, Office
}
