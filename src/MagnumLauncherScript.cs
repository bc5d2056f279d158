/*
 * Adds revolver animation to the launcher. Each fire plays the base muzzle particles and then
 * starts the cylinder, trigger and hammer animations together. Start caches those child objects
 * and records the x scale as orientation. Each animation looks its child up again if it was
 * missing, and skips it if it is still absent. The trigger and hammer rotate out and are sent back
 * to zero shortly after, while the cylinder's x scale is set to orientation and then to its
 * negative.
 */
using UnityEngine;
using System.Collections;
 
public class MagnumLauncherScript : LauncherScript
{
	protected GameObject magnumCylinder;
	protected GameObject magnumTrigger;
	protected GameObject magnumHammer;
	protected float orientation;
	
	protected override void Start()
	{
		base.Start();
		Transform cylinderTransform  = gameObject.transform.FindChild("magnumCylinder");
		if (cylinderTransform != null)
			magnumCylinder = cylinderTransform.gameObject;
		
		Transform triggerTransform  = gameObject.transform.FindChild("magnumTrigger");
		if (triggerTransform != null)
			magnumTrigger = triggerTransform.gameObject;
		
		Transform hammerTransform  = gameObject.transform.FindChild("magnumHammer");
		if (hammerTransform != null)
			magnumHammer = hammerTransform.gameObject;
		
		// orientation is the x scale and is -1 when the magnum is mirrored; the trigger and hammer
		// test for exactly -1, so any other negative scale gets the unmirrored angles.
		orientation = gameObject.transform.localScale.x;
	}
	
	protected override void Update()
	{
		base.Update();
	}

	
	public override void FireLauncherAction()
	{
		base.FireLauncherAction();
		AnimateMagnum();
	}

	private void AnimateMagnum()
	{
		StartCoroutine(AnimateMagnumCylinder());
		StartCoroutine(AnimateMagnumTrigger());
		StartCoroutine(AnimateMagnumHammer());
	}
	
	IEnumerator AnimateMagnumCylinder()
	{
		if (magnumCylinder == null)
		{
			// Looks the child up again in case it was missing when Start ran.
			Transform cylinderTransform  = gameObject.transform.FindChild("magnumCylinder");
			if (cylinderTransform != null) 
			   magnumCylinder = cylinderTransform.gameObject;
		}
		
		if (magnumCylinder != null) {
			// The x scale flips from orientation to -orientation 0.02 seconds later, so with
			// orientation 1 every shot ends at -1 and the next shot swings back through 1.
			GHUtility.ScaleTo(magnumCylinder, new Vector3(orientation,1,1), 0.1f);
			yield return new WaitForSeconds(0.02f);
			GHUtility.ScaleTo(magnumCylinder, new Vector3(-orientation,1,1), 0.1f);
		}
	}
	
	IEnumerator AnimateMagnumTrigger()
	{
		if (magnumTrigger == null)
		{
			Transform triggerTransform  = gameObject.transform.FindChild("magnumTrigger");
			if (triggerTransform != null) 
			   magnumTrigger = triggerTransform.gameObject;
		}
		
		if (magnumTrigger != null) {
			// The trigger turns to -40 degrees about z, or 40 when mirrored, and is told to return
			// to zero 0.02 seconds later.
			float rotateAmount = -40;
			if (orientation == -1) rotateAmount = 40;
			GHUtility.RotateTo(magnumTrigger, new Vector3(0,0,rotateAmount), 0.2f);
			yield return new WaitForSeconds(0.02f);
			GHUtility.RotateTo(magnumTrigger, Vector3.zero, 0.2f);
		}
	}
	
	IEnumerator AnimateMagnumHammer()
	{
		if (magnumHammer == null)
		{
			Transform hammerTransform  = gameObject.transform.FindChild("magnumHammer");
			if (hammerTransform != null) 
			   magnumHammer = hammerTransform.gameObject;
		}
		
		if (magnumHammer != null) {
			// The hammer turns to 40 degrees, or 140 when mirrored, and is told to return to zero
			// after 0.03 seconds.
			float rotateAmount = 40;
			if (orientation == -1) rotateAmount = 140;
			GHUtility.RotateTo(magnumHammer, new Vector3(0,0,rotateAmount), 0.1f);
			yield return new WaitForSeconds(0.03f);
			GHUtility.RotateTo(magnumHammer, Vector3.zero, 0.1f);
		}
	}
}
