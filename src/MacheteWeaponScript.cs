/*
 * Handles machete hits on the boss. A fast enough collision that passes the cooldown and the hit
 * limit damages the body part, paying reduced coins when the machete isn't being dragged. It then
 * plays effects, may add blood, and pins the machete to the part for up to five seconds. Contacts
 * on a machete collider named NoCut only clang. Stabbing is allowed again one second after each
 * stab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MacheteWeaponScript : ButcherKnifeWeaponScript {
	
	bool canStab = true;

	
	protected override void OnCollisionEnter(Collision collision)
	{
		// A maximumExplosionTimes of -1 removes the hit limit. The cooldown below restarts after
		// any fast enough collision, hit or miss.
		if (explosionCount < maximumExplosionTimes || maximumExplosionTimes == -1)
		if (explosionCoolDownTimer <= 0)
		{
			float velocity  = collision.relativeVelocity.sqrMagnitude;
			if (velocity >= velocityToExplode)
			{
				if (collision.gameObject.tag == "BodyPart")			//  if the subject is our target...
				{
					bool canCutPart = true;
					Vector3 contactPoint = Vector3.zero;
					// A single NoCut contact blocks the cut even if other contacts are cuttable,
					// and contactPoint keeps the point of the last cuttable contact.
					foreach(ContactPoint cp in collision.contacts)
					{
						if (cp.thisCollider.name== "NoCut")
						{
							canCutPart = false;
						}
						else
						contactPoint = cp.point;
					}
					
					if (canCutPart)
					{
                        if (dragger.isBeingDragged) {
                            SendBossDamage(collision);
                        } else {
    						BodyPart bossPart = collision.gameObject.GetComponent<BodyPart>();
	    					// A thrown hit pays 40% of the level's coins, so 5 becomes 2.
	    					new MessageAttackBoss(bossPart, damage[currentLevel], weaponType, woundType, coinsPerHit[currentLevel]*0.4f, criticalMultiplier);
                        }
						GHUtility.PlaySound(collideBossSounds, transform.position);
						
						DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, contactPoint);
						explosionCount++;
						hitCount++;
						
						// hitCount cycles 1, 2, 3: blood has 10% odds on the first hit, 30% on the
						// second and appears for certain on the third, which also resets the
						// count.
						int dice = (int)(Random.value*100);
						if (hitCount == 3)	{AddBlood();hitCount=0;}
						else
						if (hitCount == 2 && dice<30) {AddBlood();}
						else
						if (hitCount == 1 && dice<10) {AddBlood();}
						
						if (canStab)
						{
							// The joint holds the machete in the part until a force of 500 breaks
							// it or RemoveJointSoon destroys it after five seconds.
							FixedJoint fj = gameObject.AddComponent<FixedJoint>();
							fj.breakForce = 500.0f;
							fj.connectedBody = collision.rigidbody;
							canStab = false;
							StartCoroutine(RemoveJointSoon(fj));
							StartCoroutine(CanStabAgainSoon());
						}
					}
					else
					{
						GHUtility.PlaySound(Sound.soundMetalHit1);
					}
				}
				else		// miss
				{
					GHUtility.PlaySound(Sound.soundMetalHit1);
				}
				
				explosionCoolDownTimer = explosionCoolDown;
			}
		}
	}

	IEnumerator RemoveJointSoon(FixedJoint iJoint)
	{
		yield return new WaitForSeconds(5.0f);
		if (iJoint!=null)
			Destroy(iJoint);
	}

	IEnumerator CanStabAgainSoon()
	{
		yield return new WaitForSeconds(1.0f);
		canStab = true;
	}
	
}
