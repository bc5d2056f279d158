using UnityEngine;

/// <summary>
/// Constructing one attacks the current boss at once: a HEAD hit is multiplied by criticalMultiplier,
/// the coins are credited, and health at 0 means Defeat.
/// </summary>
public class MessageAttackBoss {
	public MessageAttackBoss(BodyPart bodyPart, float damage, WeaponType weaponType, WoundType woundType, float coins, float criticalMultiplier)
	{
		Boss boss = GameController.instance.currentBossRef;
		if (bodyPart.bodyPartType == BodyPart.TYPES.HEAD)
			damage *= criticalMultiplier;
		boss.health = Mathf.Max(0f, boss.health - damage);
		GameController.instance.coins += coins;
		if (boss.health <= 0)
			boss.bossState = BossState.Defeat;
	}
}
