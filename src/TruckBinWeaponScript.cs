/*
 * Makes a truck's bin explode on contact, sending damage when it hits a boss body part. It also
 * drops coins at most once while the boss can still be fought.
 */
using UnityEngine;

public class TruckBinWeaponScript : WeaponScript {
	
	public GameObject truckGO;
	
	public float explosionCoolDownTime = 0.2f;
	
	float explosionCoolDownTimer;
	
	protected bool hasSpawnedCoins = false;
	
	/// <summary>
	/// Only counts down the explosion cooldown.
	/// </summary>
	protected override void Update() {
		explosionCoolDownTimer -= Time.deltaTime;
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		
		if(explosionCoolDownTimer <= 0)
		{
			explosionCoolDownTimer = explosionCoolDownTime;
			// Requires truckGO to hold a SpawnedTruckWeaponScirpt. Coins drop only if that
			// script's doesTruckStop is set and the boss is neither defeated nor recovering.
			if(truckGO.GetComponent<SpawnedTruckWeaponScirpt>().doesTruckStop && !hasSpawnedCoins && GameController.instance.currentBossRef.bossState != BossState.Defeat && GameController.instance.currentBossRef.bossState != BossState.Recovering)
			{
				hasSpawnedCoins = true;
				
				// Constructing the message is what drops the coins.
				new MessageCreateCoins(10f, gameObject.transform);
			}
			DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, collision.transform.position, collision.gameObject);
			
			if(collision.collider.gameObject.tag == "BodyPart")
			{
				print("sending boss damage");
				SendBossDamage(collision);
			}
			
		}
	}
	
}
