/*
 * A thrown box of chocolates that damages the boss and bursts once its explosions are used up. It
 * launches like the bear. Boss hits and wall hits both count against maximumExplosionTimes, and
 * the last one calls DoChocolateExplosion, which scatters pieces and destroys the weapon.
 */
using UnityEngine;

public class ValentineCrapBoxWeaponScript : MeleeWeaponScript {
	
	public float[] COOL_DOWN_RAPID_CLICK = {0.8f, 0.4f, 0.2f};
	public GameObject chocolatePrefab;
	public GameObject heartPrefab;
		
	public override void InitialLaunch(Vector3 aimPosition, float force)
	{
		//get weapons direction based on angle of launch
		Vector3 direction = Vector3.zero;
		if (aimPosition == Vector3.zero)
		{
			float min = -0.3f;
			float max = 0.3f;
			// x falls between 0.3 and -0.3, tilting the default launch to either side of straight
			// up.
			float xAxis = (min - max) * Random.value + max; 
			direction = new Vector3(xAxis, 1, 0);
		} else {
			direction = aimPosition - this.transform.position;
		}
		
		force*= initialForce;
		
		this.gameObject.rigidbody.AddForce(direction.normalized * force * this.gameObject.rigidbody.mass);
		
		//face the direction of launch
		Quaternion rotation = Quaternion.LookRotation(direction, new Vector3(0, 0, -1));
		rotation.x = 0;
		rotation.y = 0;
		this.gameObject.transform.rotation = rotation;
		
		GHUtility.PlaySound(creationSounds, transform.position);
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		float relSpeed = collision.relativeVelocity.sqrMagnitude;

		if((explosionCount < maximumExplosionTimes) || maximumExplosionTimes == -1 )  //Check for maximum amount of explosions
		{
			if(explosionCoolDownTimer <= 0)
			{
				
				if(!dragger || dragger.isBeingDragged || !onlyExplodeOnDragged)
				{
					if(relSpeed >= velocityToExplode)
					{
						if(collision.gameObject.tag == "BodyPart")
						{
							
							BodyPart aBP = collision.gameObject.GetComponent<BodyPart>();
							new MessageAttackBoss(aBP, damage[currentLevel], weaponType, woundType, (coinsPerHit[currentLevel] * 0.4f), criticalMultiplier);
							GHUtility.PlaySound(collideBossSounds, transform.position);
							DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, this.gameObject.transform.position);
							explosionCoolDownTimer = explosionCoolDown;
							
							explosionCount++;
							if(maximumExplosionTimes != -1 && explosionCount >= maximumExplosionTimes)
							{
								DoChocolateExplosion();
							}
						} else
						{	
							// Wall hits also use up an explosion and set the cooldown, so the box
							// can burst without ever touching the boss.
							GHUtility.PlaySound(collideWallSounds, transform.position);
							explosionCoolDownTimer = explosionCoolDown;
							
							explosionCount++;
							if(maximumExplosionTimes != -1 && explosionCount >= maximumExplosionTimes)
							{
								DoChocolateExplosion();
							}
							
						}
					}
				}

			}
		}

	}
	
	protected void DoChocolateExplosion()
	{
		// Random.Range with ints excludes the upper bound, so this spawns one to four pieces.
		int numberOfObjects = Random.Range(1, 5);
		float stepSize = 37.9f;
		for(int i = 0; i < numberOfObjects; ++i)
		{
			
			// The angle reduces to 18.95 * i, so pieces go out at 0, 18.95, 37.9 and 56.85 degrees
			// from straight up.
			float rotateAngle = stepSize * i - (stepSize * i) / 2f;
			Vector3 direction = Quaternion.AngleAxis(rotateAngle, Vector3.forward) * Vector3.up;
			
			// Each piece has an even chance of being a chocolate or a heart. It spawns 0.95 units
			// out along its direction and is pushed with an acceleration of 350.
			if(Random.value < 0.5f)
			{
				GameObject chocoInstance = Instantiate(chocolatePrefab, transform.position + direction * 0.95f, Quaternion.identity) as GameObject;
				chocoInstance.rigidbody.AddForce(direction * 350, ForceMode.Acceleration);
			}
			else
			{
				GameObject heartInstance = Instantiate(heartPrefab, transform.position + direction * 0.95f, Quaternion.identity) as GameObject;
				heartInstance.rigidbody.AddForce(direction * 350, ForceMode.Acceleration);
			}
		}
		// The box is removed after the burst, however many pieces were spawned.
		DestroyWeapon();
	}
}
