/*
 * Drives a tank weapon onto the screen, lets touches aim and fire its gun, then drives it off
 * again. Start may flip the tank to the other side, places it at initialPosition and moves it
 * toward driveToPosition. Update then runs a cycle on isInPosition, reloadFlag and destroyFlag: a
 * parked tank fires until shotCount runs out, leaves, switches sides and returns, and
 * WeaponDeselectAction sends it off to be destroyed. WeaponAction turns the gun toward the touch
 * and fires an ArrowWeaponScript projectile from the muzzle, and Recoil kicks the barrel and body
 * back after each shot. directionFlag records which way the tank faces and selects the tread spin
 * and aim limits.
 */
using UnityEngine;
using System.Collections;

public class TankWeaponScript : WeaponScript {
	
	
	/// <summary>
	/// Shots per visit, indexed by currentLevel; Update copies the value into shotCount each time
	/// the tank parks.
	/// </summary>
	public int[] shotsUntilRelaod = {5, 10, 15};
	private int shotCount;
	/// <summary>
	/// Minimum seconds between shots for each level; RecoilHelper also scales its timings from this
	/// value.
	/// </summary>
	public float[] timeBetweenShots = {1.0f, 1.0f, 1.0f};
	private float betweenShotsTimer;
	public GameObject prefabToShoot;
	
	/// <summary>
	/// switchDirection negates the x of both drive positions. With the defaults, the tank parks at
	/// (-1,0,0) on one side and at (1,0,0) on the other.
	/// </summary>
	public Vector3 initialPosition = Vector3.zero;
	public Vector3 driveToPosition = Vector3.left;
	public float driveTime = 1.5f;
	/// <summary>
	/// isInPosition is set while the tank is parked and firing, reloadFlag while it leaves in order
	/// to come back, and destroyFlag while it leaves to be destroyed.
	/// </summary>
	private bool isInPosition = false;
	private bool reloadFlag = false;
	private bool destroyFlag = false;
	
	public float explosionCoolDownTime = 0.2f;
	protected float explosionCoolDownTimer;
	
	public Vector3 cockToPosition = Vector3.right;
	private GameObject barrel;
	private bool directionFlag = false;
	
	/// <summary>
	/// On level index 2, every third shot waits this long instead of timeBetweenShots[2].
	/// </summary>
	public float levelThreeBigTime = 0.8f;
	private int levelThreeShotCounter;
	
	public float rotateLeftMaximum = 15f;
	public float rotateRightMaximum = 160f;
	
	private GameObject tankGun;
	private GameObject tankBody;
	private GameObject turretRotationPoint;
	
	/// <summary>
	/// Extra downward offset added to both drive positions on iPad devices.
	/// </summary>
	public float iPadAdditionalY = 0.5f;
	
	protected override void Start()
	{
		
		if(GameController.instance.deviceType == DeviceType.iPad)
		{
			initialPosition += Vector3.down * iPadAdditionalY;
			driveToPosition += Vector3.down * iPadAdditionalY;
		}
		
		// Finds GunRotationPointTransform/TankGun/TankGunBarrel by name, and each lookup runs only
		// if the one before it succeeded. switchDirection relies on the pivot and gun found here.
		Transform temp = gameObject.transform.FindChild("GunRotationPointTransform");
		
		if(temp != null)
		{
			turretRotationPoint = temp.gameObject;
			temp = turretRotationPoint.transform.FindChild("TankGun");
			if(temp != null)
			{
				tankGun = temp.gameObject;
				temp = tankGun.transform.FindChild("TankGunBarrel");
				if(temp != null)
				{
					barrel = temp.gameObject;
				}
			}
		}
		
		temp = gameObject.transform.FindChild("TankBody");
		if(temp != null)
		{
			tankBody = temp.gameObject;
		}
		
		//50% chance
		if(Random.value > 0.5f)
		{
			// Flipping here mirrors the body and negates the drive positions, so the tank enters
			// from the other side with its treads spinning clockwise.
			switchDirection();
			startTreadsClockwise();
		}
		
		base.Start();
		
		
		transform.position = initialPosition;
		
		GHUtility.MoveTo(gameObject, driveToPosition, driveTime);
		
		playDriveSound();
	}
	
	protected override void Update()
	{
		base.Update();
		
		explosionCoolDownTimer -= Time.deltaTime;
		betweenShotsTimer -= Time.deltaTime;
		
		// The position checks below use exact equality, so each branch runs only when the tank
		// sits exactly on the target.
		if(!isInPosition)
		{
			if(reloadFlag && transform.position == initialPosition)
			{
				// Back at the start after a reload: the tank switches sides and drives in again
				// from the mirrored position.
				switchDirection();
				GHUtility.MoveTo(gameObject, driveToPosition, driveTime);
				playDriveSound();
				reloadFlag = false;
				
				if(directionFlag)
				{
					startTreadsClockwise();
				}
				else
				{
					startTreadsCounterClockwise();
				}
			}
			
			if(destroyFlag && transform.position == initialPosition)
			{
				Destroy(gameObject);
				print("Tank Destroy");
			}
			
			// Arriving while neither leaving flag is set parks the tank and loads the shot count
			// for this level.
			if(transform.position == driveToPosition && !reloadFlag && !destroyFlag)
			{
				isInPosition = true;
				stopTreads();
				shotCount = shotsUntilRelaod[currentLevel];
				
			}
			
		}
		else if(shotCount <= 0)
		{
			// Out of shots while parked: the treads spin opposite to the drive-in direction, the
			// tank drives back out, and reloadFlag is set so it returns.
			if(directionFlag)
			{
				startTreadsCounterClockwise();
			}
			else
			{
				startTreadsClockwise();
			}
			
			GHUtility.MoveTo(gameObject, initialPosition, driveTime);
			playDriveSound();
			isInPosition = false;
			reloadFlag = true;
		}
		
	}
	
	/// <summary>
	/// Drives the tank off and sets destroyFlag so that Update destroys it at initialPosition.
	/// Clearing reloadFlag stops it from turning around and coming back.
	/// </summary>
	public void WeaponDeselectAction()
	{
		print("tank deselect action");
		if(directionFlag)
			{
				startTreadsCounterClockwise();
			}
			else
			{
				startTreadsClockwise();
			}
		GHUtility.MoveTo(gameObject, initialPosition, driveTime);
		isInPosition = false;
		reloadFlag = false;
		destroyFlag = true;
		playDriveSound();
	}
	
	public void WeaponAction(Vector3 iTouchEndedPosition, TouchType iTouchType)
	{
		
		if(turretRotationPoint != null && tankGun != null)
		{
		
			// Builds a vector from the touch's world point to the turret pivot; Atan2 turns it
			// into degrees between -180 and 180.
			Vector3 direction = turretRotationPoint.transform.position - GameController.instance.ghTool.GetWorldPos(iTouchEndedPosition);
			
			float angle = 180f/Mathf.PI*Mathf.Atan2(direction.y, direction.x);
			
			
			// Facing right (directionFlag false), the split is at 160, so an angle of 90 becomes
			// 15 and 170 stays as it is. Facing left, the split is at 15, so 90 becomes 160 and 10
			// stays. Negative angles pass through unchanged.
			float maximum = directionFlag ? rotateLeftMaximum : rotateRightMaximum;
			if(angle < 360 && angle >= maximum)
			{
				if(angle <= rotateRightMaximum)
				{
					angle = rotateRightMaximum;
				}
			}
			else if(angle >= 0 && angle < maximum)
			{
				if(angle > rotateLeftMaximum)
				{
					angle = rotateLeftMaximum;
				}
			}
			
			// Rotates by the difference from the gun's current z angle, so the gun ends up with a
			// z rotation equal to angle.
			tankGun.transform.RotateAround(turretRotationPoint.transform.position, Vector3.forward, angle - tankGun.transform.rotation.eulerAngles.z);
		
		}
		
		// Aiming above happens on every touch, but a shot fires only while parked, with shots left
		// and the timer run down.
		if(isInPosition && shotCount > 0 && betweenShotsTimer <= 0)
		{
			shotCount--;
			
			betweenShotsTimer = timeBetweenShots[currentLevel];
			
			// Level 2 example: shots one and two set the timer to timeBetweenShots[2]; the third
			// sets it to levelThreeBigTime and resets the counter.
			if(currentLevel == 2)
			{
				levelThreeShotCounter++;
				if(levelThreeShotCounter >= 3)
				{
					betweenShotsTimer = levelThreeBigTime;
					levelThreeShotCounter = 0;
				}
			}
			
			if(prefabToShoot != null)
			{
				Transform[] temp = GetComponentsInChildren<Transform>();
				Transform muzzle = null;
				
				// Checks every child transform by name, and the last match wins. If no child
				// matches, no shot is fired.
				foreach(Transform trans in temp)
				{
					if(trans.gameObject.name == "EndOfBarrelTransform")
					{
						muzzle = trans;
					}
				}
				
				if(muzzle != null)
				{
					Vector3 instantiationPoint = muzzle.position;
					instantiationPoint.z = -0.48f;
					
					GameObject arrowInstance = Instantiate(prefabToShoot, instantiationPoint , muzzle.rotation) as GameObject;
					
					// A point one unit along the muzzle's up axis, so the projectile leaves along
					// the barrel.
					Vector3 aimPosition = muzzle.position + muzzle.rotation * Vector3.up;
					
					// The prefab must have an ArrowWeaponScript. currentLevel is assigned only
					// after InitialLaunch has run.
					arrowInstance.GetComponent<ArrowWeaponScript>().InitialLaunch(aimPosition, 200);
					arrowInstance.GetComponent<ArrowWeaponScript>().currentLevel = currentLevel;
					
					Recoil();
				}
			}
		}
	}
	/// <summary>
	/// Makes the tank face the other way. It flips the body scale and the sphere collider center in
	/// x, negates the x of both drive positions and jumps to the new start. It then moves the
	/// turret pivot to the body's TurretPosition child and turns the gun to 180 or 0 degrees.
	/// </summary>
	protected void switchDirection()
	{
		directionFlag = !directionFlag;
		
		Vector3 tempScale = tankBody.transform.localScale;
		tempScale.x *= -1;
		
		tankBody.transform.localScale = tempScale;
		
		Vector3 tempWheelCenter = GetComponent<SphereCollider>().center;
		tempWheelCenter.x *= -1;
		GetComponent<SphereCollider>().center = tempWheelCenter;
		initialPosition.x *= -1;
		driveToPosition.x *= -1;
		transform.position = initialPosition;
		
		Transform temp = tankBody.transform.FindChild("TurretPosition");
		
		turretRotationPoint.transform.position = temp.position;
		
		float rotateAngle = directionFlag ? 180 : 0;
		tankGun.transform.RotateAround(turretRotationPoint.transform.position, Vector3.forward, rotateAngle - tankGun.transform.rotation.eulerAngles.z);
	}
	
	private void playDriveSound()
	{
		
		foreach(AudioClip creation_sound in creationSounds)
		{
			GHUtility.PlaySound(creation_sound);
		}
	}
	
	protected void Recoil()
	{
		StartCoroutine(RecoilHelper());
	}
	
	/// <summary>
	/// With timeBetweenShots at 1, the barrel and body kick over about 0.045 s, wait 0.125 s,
	/// return over 0.2 s and wait 0.2 s. The treads roll during the return only if shots remain,
	/// because an empty tank is driven off by Update.
	/// </summary>
	protected IEnumerator RecoilHelper()
	{
		if(barrel != null)
		{
		
			GHUtility.MoveTo(barrel, barrel.transform.localPosition + cockToPosition, timeBetweenShots[currentLevel] / 22f);
			GHUtility.MoveTo(gameObject, transform.localPosition + (directionFlag ? -cockToPosition : cockToPosition), timeBetweenShots[currentLevel] / 22f);
			yield return new WaitForSeconds(timeBetweenShots[currentLevel] / 8f);
			
			GHUtility.MoveTo(barrel, barrel.transform.localPosition - cockToPosition, timeBetweenShots[currentLevel] / 5f);
			GHUtility.MoveTo(gameObject, transform.localPosition - (directionFlag ? -cockToPosition : cockToPosition), timeBetweenShots[currentLevel] / 5f);
			if(shotCount > 0)
			{
				if(directionFlag)
				{
					startTreadsClockwise();
				}
				else
				{
					startTreadsCounterClockwise();
				}
			}
			yield return new WaitForSeconds(timeBetweenShots[currentLevel] / 5f);
			
			if(shotCount > 0)
			{
				stopTreads();
			}
		}
		else
		{
			// Without a barrel, the coroutine just waits one full between-shots interval.
			yield return new WaitForSeconds(timeBetweenShots[currentLevel]);
		}
	}
	
	protected override void OnCollisionEnter(Collision collision)
	{
		
		// The cooldown allows at most one explosion per explosionCoolDownTime, however many
		// contacts arrive.
		if(explosionCoolDownTimer <= 0)
		{
			explosionCoolDownTimer = explosionCoolDownTime;
			
			DoExplosion(explosionRadius, explosionForce, explosionUpwardMult, collision.transform.position, collision.gameObject);
			
			if(collision.collider.gameObject.tag == "BodyPart")
			{
				SendBossDamage(collision);
			}
		}
	}
	
	private void stopTreads()
	{
		GetComponentInChildren<GHSpriteAnimationScript>().isAnimating = false;
		
		AutoRotate[] autoRotateScripts = GetComponentsInChildren<AutoRotate>();
		foreach(AutoRotate rotationScript in autoRotateScripts)
		{
			rotationScript.RotateFlag = false;
		}
	}
	
	/// <summary>
	/// Clockwise means a z speed of -90 on every AutoRotate child plus the tread sprite animation;
	/// the counterclockwise version uses +90.
	/// </summary>
	private void startTreadsClockwise()
	{
		GetComponentInChildren<GHSpriteAnimationScript>().isAnimating = true;
		
		AutoRotate[] autoRotateScripts = GetComponentsInChildren<AutoRotate>();
		foreach(AutoRotate rotationScript in autoRotateScripts)
		{
			rotationScript.RotateFlag = true;
			rotationScript.rotateSpeedZ = -90f;
		}
	}
	
	private void startTreadsCounterClockwise()
	{
		GetComponentInChildren<GHSpriteAnimationScript>().isAnimating = true;
		
		AutoRotate[] autoRotateScripts = GetComponentsInChildren<AutoRotate>();
		foreach(AutoRotate rotationScript in autoRotateScripts)
		{
			rotationScript.RotateFlag = true;
			rotationScript.rotateSpeedZ = 90f;
		}
	}
	
	/// <summary>
	/// Empty, because the tank moves itself from Start and Update rather than being launched.
	/// </summary>
	override public void InitialLaunch(Vector3 aimPosition, float force)
	{
	}
	
}
