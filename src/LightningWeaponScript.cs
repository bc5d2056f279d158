/*
 * Runs a lightning weapon that follows the player's finger at a fixed height and strikes while the
 * touch is held. WeaponAction starts slashing when a touch begins, moves the weapon during the
 * drag and stops slashing when the touch ends. While slashing, Update spawns a lightning effect
 * and enables the collider once per level-based cooldown. OnTriggerEnter then lifts whatever was
 * touched; a boss part is also damaged and knocked, and any other object gets a spawned bullet.
 * These hits are limited by explosionCoolDown and maximumExplosionTimes.
 */
using UnityEngine;

public class LightningWeaponScript : WeaponScript {
	
	public GameObject LightningPrefab;
	public float velocityToExplode;
	public bool showBrightLight = false;
	public bool canOnlySlashBoss = false;
	
	public AudioClip[] allSwingSounds;

	
	public GameObject BulletPrefab;
	public int maximumExplosionTimes = -1;
	
	public float explosionCoolDown = 0.3f;
	private float swingVolume = 0.15f;
	protected float explosionCoolDownTimer = 0;
	protected int explosionCount = 0;
	
	public float launchSpeed = 10.0f;
	
	public Vector2 dragOffset = new Vector2(0,0);
	
	public float animationCoolDownTimer;
	public float[] animationCoolDown;
	
	protected bool isSlashing = false;
	protected Vector3 startSlashPosition;
	protected Vector3 lastDeltaPosition;
	

	protected ForegroundController foregroundController;

	 
	protected override void Reset()
	{
		base.Reset();
		lastForever = true;
	}
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void Start()
	{
		base.Start();
		foregroundController = GameObject.Find("Controllers/PlaySceneController").GetComponent<ForegroundController>();
	}
	
	
	protected override void Update () 
	{	
		// The collider is enabled only on the frame a strike fires, and on the next frame the
		// running animation timer turns it off again, so each strike can hit only during that
		// short window.
		if (explosionCoolDownTimer >= 0) explosionCoolDownTimer -= Time.deltaTime;
		if (animationCoolDownTimer > 0) {
			animationCoolDownTimer -= Time.deltaTime;
			collider.enabled = false;
		}
			
		if (isSlashing && animationCoolDownTimer <= 0){
			// animationCoolDown needs an entry for every level in use; a value of 0.5 gives two
			// strikes a second while the touch is held.
			animationCoolDownTimer = animationCoolDown[currentLevel];
			Instantiate(LightningPrefab, transform.position, Quaternion.identity);
			GHUtility.PlaySound(Sound.soundLightning1);
			collider.enabled = true;
		}
	}
	
	
	public override void InitialLaunch (Vector3 aimPosition, float force)
	{
	}
	
	private void HitObject(Vector3 iAimPosition)
	{
		// Spawns BulletPrefab at the touched object's position and launches it there with force
		// 800, passing on willDetonateOtherObjects.
		GameObject tempBullet = Instantiate(BulletPrefab, transform.position, Quaternion.identity) as GameObject;
		WeaponScript script = tempBullet.GetComponent<WeaponScript>();
		script.willDetonateOtherObjects = willDetonateOtherObjects;
		tempBullet.transform.position = iAimPosition;
		script.InitialLaunch(iAimPosition, 800);
	}

	protected virtual void OnTriggerEnter(Collider collider)
	{
	    // A collider without a rigidbody is ignored entirely and isn't toggled at the end.
	    if (collider.rigidbody == null) return;
		if (isSlashing){
			
			// A maximumExplosionTimes of -1 removes the hit limit.
			if ((explosionCount < maximumExplosionTimes || maximumExplosionTimes == -1) && explosionCoolDownTimer <= 0)
			{
				GameObject obj = collider.gameObject;
				
				explosionCoolDownTimer = explosionCoolDown;
				Vector3 velocity = collider.rigidbody.velocity;
				// Upward speed is raised to at least launchSpeed, or raised by it if already
				// higher. With launchSpeed 10, a y velocity of 4 becomes 10 and a y velocity of 15
				// becomes 25.
				if (velocity.y <= launchSpeed) {velocity.y = launchSpeed;}
				else velocity.y += launchSpeed;
				
				if (velocity.y != 0 && obj.rigidbody!=null && !obj.rigidbody.isKinematic)
					obj.rigidbody.velocity = velocity;
				
				if (obj.tag == "BodyPart")			//  if the subject is our target...
				{
					
					SendBossDamage(collider);
					
					// Hitting the body doubles its launch, while hitting any other part sends the
					// boss body up with the unscaled velocity instead.
					if (obj.name == "body"){
						if (!obj.rigidbody.isKinematic)
						obj.rigidbody.velocity = velocity * 2;
					}else{
						GameObject bodyObj = GameController.instance.currentBossRef.body.gameObject;
						if (!bodyObj.rigidbody.isKinematic)
						bodyObj.rigidbody.velocity = velocity;
					}
					
					if (GetCurrentExplosionPrefab() != null)
					{
						DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, collider.transform.position);
					}
					if (showBrightLight){
						foregroundController.ShowBrightLight(1, 0.001f, 0.05f, 0.001f);
					}
				}
				else
				{
					HitObject(collider.transform.position);
				}
			}
		}
		collider.enabled = false;
		collider.enabled = true;
	}
	
	
	

	public virtual void WeaponAction(Vector3 iTouchEndedPosition, TouchType iTouchType)
	{
	    // OnBegan starts slashing, OnMoved and OnStationary only move the weapon, and OnEnded
	    // stops slashing without moving it; other touch types do nothing.
	    bool isDraging = false;
	    if (iTouchType == TouchType.OnBegan) {
	        isSlashing = true;
	        isDraging = true;
	    } else if (iTouchType == TouchType.OnMoved || iTouchType == TouchType.OnStationary) {
	        isDraging = true;
	    } else if (iTouchType == TouchType.OnEnded) {
	        isSlashing = false;
	    }
		if (isDraging) {

			Vector3 worldPos	 = GameController.instance.ghTool.GetWorldPos(iTouchEndedPosition);
			worldPos.x += dragOffset.x;
			// y is pinned at -2.7 plus dragOffset.y, so the weapon slides only sideways with the
			// finger, and z -0.54 keeps its depth fixed.
			worldPos.y = -2.7f;			
			worldPos.y += dragOffset.y;
			worldPos.z = -0.54f;
			gameObject.transform.position = worldPos;
	

 		}
	}
	
	public override void DragEndedOnMenuButton()
	{
		// Stops striking when a drag ends on a menu button.
		isSlashing = false;
	}
	
}
