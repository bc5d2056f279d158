using UnityEngine;

/// <summary>
/// Base of every weapon: per-level damage and coins, sounds, explosions, and a lifetime that ends in
/// DestroyWeapon(true) unless lastForever.
/// </summary>
public class WeaponScript : MonoBehaviour {
	public int currentLevel;
	public WeaponType weaponType;
	public WoundType woundType;
	public float[] damage = {1f, 2f, 3f};
	public float[] coinsPerHit = {1f, 2f, 3f};
	public float criticalMultiplier = 2f;
	
	public AudioClip[] creationSounds = new AudioClip[0];
	public AudioClip[] collideWallSounds = new AudioClip[0];
	public AudioClip[] collideBossSounds = new AudioClip[0];
	public AudioClip[] explosionSounds = new AudioClip[0];
	
	public GameObject[] explosionPrefabs = new GameObject[3];
	public float explosionRadius = 1f;
	public float explosionForce;
	public float explosionUpwardMult;
	public float torqueToOthers;
	public bool destroyAnimationInFrontOfBoss;
	public bool willDetonateOtherObjects;
	
	public bool lastForever;
	public float lifeTime = 10f;
	
	protected GameObject bossHead;
	protected GameObject bossBody;
	
	protected virtual void Reset()
	{
	}
	
	protected virtual void Awake()
	{
	}
	
	protected virtual void Start()
	{
		bossHead = GameController.instance.currentBossRef.head.gameObject;
		bossBody = GameController.instance.currentBossRef.body.gameObject;
	}
	
	protected virtual void Update()
	{
		if (lastForever) return;
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0)
			DestroyWeapon(true);
	}
	
	protected virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "BodyPart")
		{
			SendBossDamage(collision);
			GHUtility.PlaySound(collideBossSounds, transform.position);
		}
		else
			GHUtility.PlaySound(collideWallSounds, transform.position);
	}
	
	/// <summary>
	/// Pushes the weapon toward aimPosition; the force is scaled by mass so every weapon leaves at the
	/// same speed.
	/// </summary>
	public virtual void InitialLaunch(Vector3 aimPosition, float force)
	{
		Vector3 direction = aimPosition - transform.position;
		rigidbody.AddForce(direction.normalized * force * rigidbody.mass);
	}
	
	public virtual void DragEndedOnMenuButton()
	{
	}
	
	public void DestroyWeapon()
	{
		DestroyWeapon(false);
	}
	
	public virtual void DestroyWeapon(bool autoDestoried)
	{
		Destroy(gameObject);
	}
	
	public GameObject GetCurrentExplosionPrefab()
	{
		return currentLevel < explosionPrefabs.Length ? explosionPrefabs[currentLevel] : null;
	}
	
	/// <summary>
	/// iStruckObject, when given, is the object the explosion is centred on: it is left out of the push.
	/// </summary>
	public void DoExplosion(float iRadius, float iPower, float iUpwardMult, Vector3 iPosition, GameObject iStruckObject = null)
	{
		Vector3 animatedPos = iPosition;
		if (destroyAnimationInFrontOfBoss)
			animatedPos.z = -0.7f;
		if (GetCurrentExplosionPrefab() != null)
			Instantiate(GetCurrentExplosionPrefab(), animatedPos, Quaternion.identity);
		GHUtility.PlaySound(explosionSounds, iPosition);
		
		foreach (Collider col in Physics.OverlapSphere(iPosition, iRadius))
		{
			if (col.rigidbody && col.gameObject != iStruckObject)
				col.rigidbody.AddExplosionForce(iPower, iPosition, iRadius, iUpwardMult);
			DetonateObject(col.gameObject);
		}
	}
	
	/// <summary>
	/// Only when willDetonateOtherObjects: another weapon on go is destroyed as if its time ran out.
	/// </summary>
	public void DetonateObject(GameObject go)
	{
		if (!willDetonateOtherObjects || go == gameObject) return;
		WeaponScript other = go.GetComponent<WeaponScript>();
		if (other != null)
			other.DestroyWeapon(true);
	}
	
	public void SendBossDamage(Collision collision)
	{
		SendBossDamage(collision.gameObject.GetComponent<BodyPart>());
	}
	
	public void SendBossDamage(Collider collider)
	{
		SendBossDamage(collider.GetComponent<BodyPart>());
	}
	
	public void SendBossDamage(BodyPart bodyPart)
	{
		// Constructing the message is what attacks the boss.
		new MessageAttackBoss(bodyPart, damage[currentLevel], weaponType, woundType, coinsPerHit[currentLevel], criticalMultiplier);
	}
}
