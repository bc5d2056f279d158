using UnityEngine;

/// <summary>
/// Constructing one creates that type's weapon at position and level, its sprite set to the variant.
/// </summary>
public class MessageCreateWeapon {
	public MessageCreateWeapon(WeaponType weaponType, int level, Vector3 position, int variant)
	{
		GameObject weapon = Object.Instantiate(GameController.instance.weaponPrefabs[(int)weaponType], position, Quaternion.identity) as GameObject;
		weapon.GetComponent<WeaponScript>().currentLevel = level;
		tk2dSprite sprite = weapon.GetComponent<tk2dSprite>();
		if (sprite != null)
			sprite.spriteId = variant;
	}
}
