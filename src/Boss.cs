/*
 * Holds the boss's six parts, its state and its health; it starts Normal at 100 and counts as dead
 * only in Defeat.
 */
using UnityEngine;

public class Boss : MonoBehaviour {
	public BodyPart head;
	public BodyPart body;
	public BodyPart leftHand;
	public BodyPart rightHand;
	public BodyPart leftFoot;
	public BodyPart rightFoot;
	
	public BossState bossState = BossState.Normal;
	public float health = 100f;
	
	public bool IsBossDead()
	{
		return bossState == BossState.Defeat;
	}
	
	public void MakeBossPuke()
	{
		GHUtility.PlaySound(Sound.soundPuke);
	}
}
