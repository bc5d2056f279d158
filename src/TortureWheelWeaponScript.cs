/*
 * Makes the weapon a wheel that the boss can be strapped onto by dragging it in. Start hides the
 * ropes and brackets and sets the rope sprites for the level. Update watches whether the boss's
 * body or head is dragged while a body part sits in the trigger. After a short hold it calls
 * attachBoss; a fresh drag or a per-level timer calls detachBoss. attachBoss and detachBoss add
 * and remove FixedJoints on the limbs reached through GameController.instance.currentBossRef.
 */
using UnityEngine;
using System;
public class TortureWheelWeaponScript : WeaponScript {

	/// <summary>
	/// bossReleased becomes true once the player lets go after an attach, so only a new drag pulls
	/// the boss off. bossRemoved becomes true once the boss is off the wheel and not dragged, so it
	/// must be let go before it can be strapped in again.
	/// </summary>
	bool bossReleased = true;
	bool bossRemoved = true;
	bool bossInTriggerZone;
	bool bossPrimedForAttach;
	bool bossIsInChair;
	/// <summary>
	/// Seconds the boss stays on the wheel before it is let go, for each level.
	/// </summary>
	public float[] releaseTimeByLevel = {20f, 20f, 20f};
	public float timeUntilBossInChair = 0.1f;
	
	private float releaseTimer;
	
	private float elapsedTimeBossHeldInChair;
	
	protected override void Start() {
		base.Start();
		
		FixedJoint[] joints = GetComponentsInChildren<FixedJoint>();
		
		foreach (FixedJoint j in joints)
		{
			// Only children whose name contains Rope get the level's rope sprite, are faded out
			// and are moved to z -0.5.
			if (j.name.Contains("Rope")){
			 	j.gameObject.GetComponent<tk2dSprite>().spriteId = j.gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName("tortureWheelRope" + currentLevel);
				GameController.instance.ghTool.FadeTo(j.gameObject, 0f, 0f);
				Vector3 temp = j.transform.position;
				temp.z = -0.5f;
				j.transform.position = temp;
			}
		}
		
		tk2dSprite[] sprites = GetComponentsInChildren<tk2dSprite>();
		foreach (tk2dSprite sprite in sprites)
		{
			if (sprite.name == "Bracket")
			{
				GameController.instance.ghTool.FadeTo(sprite.gameObject, 0f, 0f);
			}
		}
		
		Vector3 pos = transform.position;
		pos.z = -0.48f;
		transform.position = pos;
	}
	
	protected override void Update() {	
		
		
		base.Update();
		// The inherited bossBody and bossHead must both carry a GHDraggableObject.
		bool dragFlag = bossBody.GetComponent<GHDraggableObject>().isBeingDragged || bossHead.GetComponent<GHDraggableObject>().isBeingDragged;
		
		bossPrimedForAttach = dragFlag && bossInTriggerZone && !bossIsInChair;
		
		// Letting go of the boss off the wheel re-arms attaching and restarts the hold timer.
		if(!bossIsInChair && !dragFlag)
		{
			bossRemoved = true;
			elapsedTimeBossHeldInChair = 0;
		}
		
		if(bossIsInChair)
		{
			// The drag that placed the boss does not count; only a new drag after letting go pulls
			// it off.
			if(bossReleased && dragFlag)
			{
				print ("Boss dragged from wheel");
				detachBoss();
			}
			if(!dragFlag)
			{
				bossReleased = true;
			}
			// With the default of 20, the boss drops off 20 seconds after the attach branch reset
			// this timer.
			releaseTimer += Time.deltaTime;
			if(releaseTimer >= releaseTimeByLevel[currentLevel])
			{
				detachBoss();
			}
		}
		else
		{
			if(bossPrimedForAttach && bossInTriggerZone)
			{
				if(bossBody.GetComponent<GHDraggableObject>().isBeingDragged || bossHead.GetComponent<GHDraggableObject>().isBeingDragged)
				{
					// The boss must be dragged inside the trigger for more than
					// timeUntilBossInChair (over 0.1 s by default) before it is strapped in.
					elapsedTimeBossHeldInChair += Time.deltaTime;
					if(elapsedTimeBossHeldInChair > timeUntilBossInChair && bossRemoved)
					{
						print ("Boss being placed in torture wheel");
						bossReleased = false;
						bossRemoved = false;
						releaseTimer = 0;
						attachBoss();
					}
				}
			}
		}
				
	}
	
	protected void OnTriggerEnter(Collider icollider){
		// Only the boss's parts count, so other objects in the trigger do not put it in range.
		if (icollider.tag == "BodyPart")
			bossInTriggerZone = true;
	}
	
	protected void OnTriggerExit(Collider iCollider){
		if (iCollider.tag != "BodyPart")
			return;
		// When a dragged part leaves, the hold in progress is also cancelled and attaching is
		// re-armed.
		if (iCollider.GetComponent<GHDraggableObject>() != null && iCollider.GetComponent<GHDraggableObject>().isBeingDragged) {
			bossInTriggerZone = false;
			bossRemoved = true;
			elapsedTimeBossHeldInChair = 0;
			print("Dragged object has left the torture wheel trigger");
		}
		bossInTriggerZone = false;
	}
	
	/// <summary>
	/// For each rope joint, moves the matching boss limb to the rope's x and y, keeping the limb's
	/// z. It copies the rope's rotation, adding 90 degrees about z for the feet, and pins the limb
	/// to the rope's rigidbody with a new FixedJoint. Every FixedJoint child is then faded in, rope
	/// or not, and the brackets show only on level index 2.
	/// </summary>
	public void attachBoss()
	{
		FixedJoint[] joints = GetComponentsInChildren<FixedJoint>();
		
		foreach (FixedJoint j in joints)
		{
			if (j.name.Contains("Rope")){
			 	j.gameObject.GetComponent<tk2dSprite>().spriteId = j.gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName("tortureWheelRope"+currentLevel);
			}
			
			if (j.name == "RopeLeftFoot"){
				Vector3 temp = j.transform.position;
				temp.z = GameController.instance.currentBossRef.leftFoot.gameObject.transform.position.z;
				GameController.instance.currentBossRef.leftFoot.gameObject.transform.position = temp;
				Quaternion addRotation = Quaternion.AngleAxis(90, Vector3.forward);
				GameController.instance.currentBossRef.leftFoot.gameObject.transform.rotation = j.transform.rotation * addRotation;
				GameController.instance.currentBossRef.leftFoot.gameObject.AddComponent(typeof(FixedJoint));
				GameController.instance.currentBossRef.leftFoot.gameObject.GetComponent<FixedJoint>().connectedBody = j.rigidbody;
			} else if (j.name == "RopeRightFoot"){
				Quaternion addRotation = Quaternion.AngleAxis(90, Vector3.forward);
				GameController.instance.currentBossRef.rightFoot.gameObject.transform.rotation = j.transform.rotation * addRotation;
				Vector3 temp = j.transform.position;
				temp.z = GameController.instance.currentBossRef.rightFoot.gameObject.transform.position.z;
				GameController.instance.currentBossRef.rightFoot.gameObject.transform.position = temp;
				GameController.instance.currentBossRef.rightFoot.gameObject.AddComponent(typeof(FixedJoint));
				GameController.instance.currentBossRef.rightFoot.gameObject.GetComponent<FixedJoint>().connectedBody = j.rigidbody;
				
			} else if (j.name == "RopeLeftHand"){
				Vector3 temp = j.transform.position;
				temp.z = GameController.instance.currentBossRef.leftHand.gameObject.transform.position.z;
				GameController.instance.currentBossRef.leftHand.gameObject.transform.position = temp;
				GameController.instance.currentBossRef.leftHand.gameObject.transform.rotation = j.transform.rotation;
				GameController.instance.currentBossRef.leftHand.gameObject.AddComponent(typeof(FixedJoint));
				GameController.instance.currentBossRef.leftHand.gameObject.GetComponent<FixedJoint>().connectedBody = j.rigidbody;
			} else if (j.name == "RopeRightHand"){
				Vector3 temp = j.transform.position;
				temp.z = GameController.instance.currentBossRef.rightHand.gameObject.transform.position.z;
				GameController.instance.currentBossRef.rightHand.gameObject.transform.position = temp;
				GameController.instance.currentBossRef.rightHand.gameObject.transform.rotation = j.transform.rotation;
				GameController.instance.currentBossRef.rightHand.gameObject.AddComponent(typeof(FixedJoint));
				GameController.instance.currentBossRef.rightHand.gameObject.GetComponent<FixedJoint>().connectedBody = j.rigidbody;
			}
			
			GameController.instance.ghTool.FadeTo(j.gameObject,1f, 0f);
		}
		
		if (currentLevel == 2)
		{
			tk2dSprite[] sprites = GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in sprites)
			{
				if (sprite.name == "Bracket")
				{
					GameController.instance.ghTool.FadeTo(sprite.gameObject, 1f, 0f);
				}
			}
		}
		
		bossIsInChair = true;
	}
	
	/// <summary>
	/// Swaps the ropes to the level's Broken sprite and fades them. It then destroys the FixedJoint
	/// on each boss limb that still exists and hides the brackets on level index 2.
	/// </summary>
	public void detachBoss()
	{
		FixedJoint[] joints = GetComponentsInChildren<FixedJoint>();
		foreach (FixedJoint j in joints)
		{
			if (j.name.Contains("Rope")){
			 	j.gameObject.GetComponent<tk2dSprite>().spriteId = j.gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName("tortureWheelRope"+currentLevel + "Broken");
				GameController.instance.ghTool.FadeTo(j.gameObject, 0f, 1f);
			}
		}
		
		if (GameController.instance.currentBossRef.rightFoot != null)
		{
			Destroy(GameController.instance.currentBossRef.rightFoot.gameObject.GetComponent<FixedJoint>());
		}
		
		if (GameController.instance.currentBossRef.rightHand != null)
		{
			Destroy(GameController.instance.currentBossRef.rightHand.gameObject.GetComponent<FixedJoint>());
		}
		
		if (GameController.instance.currentBossRef.leftHand != null)
		{
			Destroy(GameController.instance.currentBossRef.leftHand.gameObject.GetComponent<FixedJoint>());
		}
		
		if (GameController.instance.currentBossRef.leftFoot != null)
		{
			Destroy(GameController.instance.currentBossRef.leftFoot.gameObject.GetComponent<FixedJoint>());
		}
		
		if (currentLevel == 2)
		{
			tk2dSprite[] sprites = GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite sprite in sprites)
			{
				if (sprite.name == "Bracket")
				{
					GameController.instance.ghTool.FadeTo(sprite.gameObject, 0f, 0f);
				}
			}
		}
		
		bossIsInChair = false;
		
	}
	
	/// <summary>
	/// Frees the boss's limbs if the wheel is destroyed while it is holding them.
	/// </summary>
	protected void OnDestroy()
	{
		detachBoss();
	}
}
