/*
 * When it is created, the kiss plays its sound and pushes and spins every rigidbody within
 * explosionRadius. It then hands each overlapped object to AttackObject, which acts only on the
 * boss body part. That part takes damage, and while the boss is alive it also gets a kiss mark
 * near its centre, may be made to puke at level 2, and has its head tint nudged down.
 * InitialLaunch is empty, so all of the weapon's effect happens in Start.
 */
using UnityEngine;

public class KissWeaponScript : WeaponScript {
	public GameObject kissRemainsPrefab;
	
	public float[] COOL_DOWN_RAPID_CLICK = {0.7f,0.55f,0.4f};
	
	protected override void Start()
	{
			base.Start();
			GHUtility.PlaySound(creationSounds, transform.position);	//  play creation sound immediately
			
			// Every collider in the sphere is attacked, even one without a rigidbody, and force
			// and torque are applied only when their value exceeds 0.1.
			Collider[] colliders		= Physics.OverlapSphere(transform.position, explosionRadius);			//  identify any nearby collidable object
      foreach (Collider col in colliders)
      {
        if (col.rigidbody !=null){
		      if (torqueToOthers > 0.1f) col.rigidbody.AddTorque(0,0,torqueToOthers);
          if (explosionForce > 0.1f) col.rigidbody.AddExplosionForce(explosionForce, transform.position, explosionRadius, explosionUpwardMult);
        }
        AttackObject(col.gameObject);
			}
	}
	
	
	public void AttackObject(GameObject attachToObject)
	{
		if (attachToObject == null) return;
			
		// Anything that isn't a body part of type BODY is ignored, and a BodyPart component is
		// expected on anything tagged BodyPart.
		if (attachToObject.tag == "BodyPart" && attachToObject.GetComponent<BodyPart>().bodyPartType == BodyPart.TYPES.BODY)
		{
			SendBossDamage(attachToObject.GetComponent<BodyPart>());
			 
			if (!GameController.instance.currentBossRef.IsBossDead())
			{
				// The mark lands within ±0.5 of the body centre on x and y; a centre of (2, 1)
				// gives x in [1.5, 2.5] and y in [0.5, 1.5], with z fixed at -1.002.
				float deviation = 0.5f;
				
				Vector3 randomMarkPos = attachToObject.transform.position;
				randomMarkPos = new Vector3(Random.Range(randomMarkPos.x - deviation, randomMarkPos.x + deviation),
			                                Random.Range(randomMarkPos.y - deviation, randomMarkPos.y + deviation),
			                                -1.002f	);  
				GameController.instance.CreateFruitRemains(kissRemainsPrefab, attachToObject.transform, randomMarkPos, 0.6f);
				
				if (currentLevel == 2 && Random.value < 0.03f) {
					GameController.instance.currentBossRef.MakeBossPuke();
				}
				
				if (bossHead!=null && currentLevel > 0)
				{
					// Each hit lowers red by 0.01, blue by 0.02 and green by 0.03 until they fall
					// to about 0.9, 0.8 and 0.6, after which the tint stops changing.
					Color headColor = bossHead.GetComponent<tk2dBaseSprite>().color;
					if (headColor.r > 0.9f) headColor.r -= 0.01f;
					if (headColor.b > 0.8f) headColor.b -= 0.02f;
					if (headColor.g > 0.6f) headColor.g -= 0.03f;
					GameController.instance.ghTool.setNewColor(bossHead.GetComponent<tk2dBaseSprite>(), headColor);
				}
			}
		}
	}
	
	
	
	public override void InitialLaunch (Vector3 aimPosition, float force)
	{
	}	
}
