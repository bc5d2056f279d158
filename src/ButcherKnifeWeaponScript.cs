using UnityEngine;

public class ButcherKnifeWeaponScript : MeleeWeaponScript {
	public GameObject bloodPrefab;
	protected int hitCount;
	
	/// <summary>
	/// Blood stays on the blade: the mark is parented to the knife.
	/// </summary>
	protected void AddBlood()
	{
		GameController.instance.CreateFruitRemains(bloodPrefab, transform, transform.position, 1f);
	}
}
