using UnityEngine;

public class MeleeWeaponScript : WeaponScript {
	public float initialForce = 1f;
	public float velocityToExplode;
	/// <summary>
	/// -1 means no limit.
	/// </summary>
	public int maximumExplosionTimes = -1;
	protected int explosionCount;
	public float explosionCoolDown = 0.3f;
	protected float explosionCoolDownTimer;
	public bool onlyExplodeOnDragged;
	
	/// <summary>
	/// May be absent on weapons that are never dragged.
	/// </summary>
	protected GHDraggableObject dragger;
	
	protected override void Start()
	{
		base.Start();
		dragger = GetComponent<GHDraggableObject>();
	}
	
	protected override void Update()
	{
		base.Update();
		explosionCoolDownTimer -= Time.deltaTime;
	}
}
