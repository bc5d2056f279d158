/*
 * Tracks a gun's magazine for each weapon level and drives the launcher visuals: aiming rotation,
 * ejected shells and muzzle particles. Start fills the magazine from AMMO at CurrentLevel, so
 * CurrentLevel must be set before Start runs. Each shot goes through DecrementAmmoAndReload, which
 * refills the magazine and starts the reload timer when it runs out. Update counts that timer
 * down, and IsReloadingAmmo reports it.
 */
using UnityEngine;
using System.Collections;
 
public class LauncherScript : MonoBehaviour
{
	/// <summary>
	/// A -1 entry makes IsReloadingAmmo return false for that level whatever the timer holds.
	/// </summary>
	public int[] AMMO			= new int[3] {-1,-1,-1};		
	public float[] AMMO_RELOAD_TIME	= new float[3];	
	 
	public GameObject bulletShellPrefab;
	public float bulletShellPopForce 	= 200;
	protected int ammoRemain			= -1;
	protected float ammoReloadTimer;

	public AudioClip reloadSound;
	protected ParticleEmitter[] gunFirePE;
	
	public int CurrentLevel{
		get;
		set;
	}
	
	protected virtual void Start(){
		ammoRemain	 				= AMMO[CurrentLevel];
		Transform fireLocation	= gameObject.transform.FindChild("GunFirePS1");
		if (fireLocation != null)
			gunFirePE					= fireLocation.gameObject.GetComponentsInChildren<ParticleEmitter>();
	}
	
	protected virtual void Update()
	{
		if (ammoReloadTimer > 0)
			ammoReloadTimer -= Time.deltaTime;
	}
	
	public virtual bool IsReloadingAmmo()
	{
		if (AMMO[CurrentLevel] == -1) return false;
		return (ammoReloadTimer > 0);
	}
	
	public virtual bool DecrementAmmoAndReload()
	{
		// With a magazine of 3, two shots count down 3 → 2 → 1, and the third refills the magazine
		// and returns true. The reload therefore starts on the last shot, not on a failed fourth
		// one.
		if (ammoRemain <= 1){
			ammoRemain = AMMO[CurrentLevel];	//'AMMO' is the magazine amount
			ammoReloadTimer = AMMO_RELOAD_TIME[CurrentLevel];	//'AMMO_RELOAD_TIME' is the magazine reload time
			StartCoroutine(WaitAndPlayReloadSound());
			return true;
		}
		else
		ammoRemain--;
		return false;
		
	}
	
	private IEnumerator WaitAndPlayReloadSound(){
		yield return new WaitForSeconds(0.2f);
		GHUtility.PlaySound(reloadSound, gameObject.transform.position);	
	}
	
	public void RotateLauncher(Vector3 aimPosition)
	{
		if (aimPosition != Vector3.zero)
		{
			// Zeroing x and y keeps only the rotation about z, so the launcher turns in the screen
			// plane.
			Quaternion rot = Quaternion.LookRotation(aimPosition, new Vector3(0,0,-1));
            rot.x = 0.0f;
            rot.y = 0.0f;
			gameObject.transform.rotation = rot;
		}
	}
	
	
	public GameObject PopBulletShell(Vector3 launcherPosition)
	{
        if (bulletShellPrefab == null)
            return null;
		// Shells pop mostly upward with up to 0.4 sideways tilt, and the force is scaled by mass
		// so every shell gets the same acceleration.
		Vector3 direction			= new Vector3(Random.Range(-0.4f, 0.4f), 1, 0);
		
		Vector3 fixedPos 	  		= launcherPosition;
		fixedPos.z					= -0.48f;
		GameObject tempShell 		= Instantiate(bulletShellPrefab, fixedPos, Quaternion.identity) as GameObject;
		tempShell.transform.Rotate(0,0, 100);
		tempShell.rigidbody.AddForce(direction.normalized * bulletShellPopForce * tempShell.rigidbody.mass);
		
		return tempShell;
	}
	
	public virtual void FireLauncherAction()
	{
		if (gunFirePE!=null)
		foreach (ParticleEmitter gunFire in gunFirePE)
		{
			if (gunFire != null)
				gunFire.Emit();
		}
	}
}
