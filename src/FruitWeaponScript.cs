using UnityEngine;

public class FruitWeaponScript : WeaponScript {
	/// <summary>
	/// Compared with the squared impact speed by the subclasses.
	/// </summary>
	public float velocityToExplode;
}
