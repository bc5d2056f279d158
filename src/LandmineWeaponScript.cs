/*
 * Runs a landmine that arms itself and then blows up a short time after striking the boss. It arms
 * either after a fast enough wall hit or one second after Start. The first fast enough body-part
 * hit after arming sets triggered, plays a beep and starts ExplodeSoon. ExplodeSoon waits 1.1
 * seconds, applies the blast and destroys the weapon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LandmineWeaponScript : FruitWeaponScript {
	
	protected override void Start()
	{
        base.Start();
		StartCoroutine(AutoCanExplode());
	}
	
	/// <summary>
	/// canExplode gates the boss hit, and triggered makes the mine fire at most once, so later hits
	/// during the 1.1 second wait are ignored.
	/// </summary>
	private bool canExplode = false;
	private bool triggered = false;

	public AudioClip beebeepSound;

	protected override void OnCollisionEnter(Collision collision)
	{
		// velocityToExplode is compared with the squared relative speed, so a value of 25 needs a
		// speed of 5.
		float velocity  = collision.relativeVelocity.sqrMagnitude;
		if (velocity >= velocityToExplode)
		{
			// A body-part hit before arming falls through to the wall check and does nothing.
			if (collision.gameObject.tag == "BodyPart" && canExplode && !triggered)			//  if the subject is our target...
			{
				triggered=true;
				GHUtility.PlaySound(beebeepSound, transform.position);
				StartCoroutine(ExplodeSoon(collision));
			}
			else
			if (collision.gameObject.tag == "Wall")
			{
				GHUtility.PlaySound(collideWallSounds, transform.position);	
				canExplode = true;
			}
		}
	}
	
	IEnumerator AutoCanExplode()
	{
		// Arms the mine one second after Start even if it never touches a wall.
		yield return new WaitForSeconds(1f);
		if (!canExplode){
			canExplode=true;
		}
	}

	
	public virtual void DoExplosion(float iRadius, float iPower, float iUpwardMult, Vector3 iPosition, Collision collision)
	{
		Vector3 animatedPos = iPosition;
        if (destroyAnimationInFrontOfBoss)
            animatedPos.z = -0.7f;

		if (GetCurrentExplosionPrefab() != null)
			Instantiate(GetCurrentExplosionPrefab(), animatedPos, Quaternion.identity);
		GHUtility.PlaySound(explosionSounds[0]);
		
		Collider[] colliders		= Physics.OverlapSphere(iPosition, iRadius);			//  identify any nearby collidable object
		// The boss takes damage only once per explosion even when several body parts are inside the
		// radius.
		bool bossDamaged = false;
		foreach (Collider col in colliders)
		{
		     // Unity treats a destroyed collider as false, so it is skipped here.
		     if (!col){
		       continue;}
		      if (col.rigidbody)
		      {
				col.rigidbody.AddExplosionForce(iPower, iPosition, iRadius, iUpwardMult);
				if (!bossDamaged && col.tag == "BodyPart")
				{
					SendBossDamage(collision);
					bossDamaged = true;
				}
		      }
              // Every collider in range goes to DetonateObject, with or without a rigidbody, and
              // boss damage uses the triggering collision rather than col.
              DetonateObject(col.gameObject);
 		}
	}
	
	
	IEnumerator ExplodeSoon(Collision collision)
	{
		yield return new WaitForSeconds(1.1f);
		
		GHUtility.PlaySound(collideBossSounds, transform.position);
		
		
		// Without an explosion prefab, no force or damage is applied, but the weapon is still
		// destroyed.
		if (GetCurrentExplosionPrefab() != null)
		{
			Vector3 explosionPos = transform.position;
			// The blast and its overlap sphere are centred at z -0.7, not at the mine's own depth.
			explosionPos.z = -0.7f;
			DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, explosionPos, collision);
		}
		DestroyWeapon();
	}
	
	public override void DestroyWeapon(bool autoDestoried)
	{
		// A triggered mine has already shown its blast in ExplodeSoon, so only an untriggered mine
		// removed with autoDestoried true shows the effect here.
		if (!triggered && autoDestoried)
		{
			Vector3 fixedPos = gameObject.transform.position;
            if (destroyAnimationInFrontOfBoss)
		        fixedPos.z = -0.54f;
			if (GetCurrentExplosionPrefab() != null)
				Instantiate(GetCurrentExplosionPrefab(), fixedPos, Quaternion.identity);		
			GHUtility.PlaySound(explosionSounds, transform.position);
		}
		Destroy(gameObject);
	}
	
}
