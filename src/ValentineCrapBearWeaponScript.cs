/*
 * A thrown bear that squeaks on hard impacts and attacks the boss on contact. InitialLaunch pushes
 * it toward the aim point, or upward with a random lean. OnCollisionEnter plays squeaks behind
 * their own cooldown and then runs the inherited explosion limits and cooldown checks.
 */
using UnityEngine;

public class ValentineCrapBearWeaponScript : MeleeWeaponScript {

	public AudioClip squeekSound;
	public float velocityToSqueek = 9f;
	protected float squeekCoolDownTimer = 0f;
	public float squeekCoolDownTime = 0.2f;
	
	public float[] COOL_DOWN_RAPID_CLICK = {0.8f, 0.4f, 0.2f};
	protected override void Update(){
		base.Update();
		squeekCoolDownTimer -= Time.deltaTime;
	}
		
	public override void InitialLaunch(Vector3 aimPosition, float force)
	{
		//get weapons direction based on angle of launch
		Vector3 direction = Vector3.zero;
		if (aimPosition == Vector3.zero)
		{
			// With no aim point, x = -0.6 * Random.value + 0.3, so the launch leans anywhere from
			// 0.3 to -0.3 sideways of straight up.
			float min = -0.3f;
			float max = 0.3f;
			float xAxis = (min - max) * Random.value + max; 
			direction = new Vector3(xAxis, 1, 0);
		} else {
			direction = aimPosition - this.transform.position;
		}
		
		force*= initialForce;
		
		// Multiplying by mass makes the change in speed the same whatever the body's mass.
		this.gameObject.rigidbody.AddForce(direction.normalized * force * this.gameObject.rigidbody.mass);
		
		//face the direction of launch
		Quaternion rotation = Quaternion.LookRotation(direction, new Vector3(0, 0, -1));
		// Zeroing x and y keeps only the z and w parts, so the bear turns only about the z axis.
		rotation.x = 0;
		rotation.y = 0;
		this.gameObject.transform.rotation = rotation;
		
		GHUtility.PlaySound(creationSounds, transform.position);
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		// This is the squared speed, so the default threshold of 9 means a relative speed of 3.
		float relSpeed = collision.relativeVelocity.sqrMagnitude;


		if(relSpeed >= velocityToSqueek)
		{
			if(squeekCoolDownTimer <= 0){
				// Volume grows with the excess: a squared speed of 13.5 gives (13.5 - 9) / 9 =
				// 0.5.
				GHUtility.PlaySound(squeekSound, transform.position, (relSpeed - velocityToSqueek) / velocityToSqueek);
				squeekCoolDownTimer = squeekCoolDownTime;
			}
		}
		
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
							// Boss hits pay 40% of this level's coinsPerHit. Contacts with
							// anything other than a body part do nothing here.
							new MessageAttackBoss(aBP, damage[currentLevel], weaponType, woundType, (coinsPerHit[currentLevel] * 0.4f), criticalMultiplier);
							GHUtility.PlaySound(collideBossSounds, transform.position);
							DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, this.gameObject.transform.position);
							explosionCoolDownTimer = explosionCoolDown;
							
							explosionCount++;
							if(maximumExplosionTimes != -1 && explosionCount >= maximumExplosionTimes)
							{
								DestroyWeapon();
							}
						
						}
					}
				}

			}
		}

	}
}
