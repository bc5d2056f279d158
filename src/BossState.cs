/*
 * The boss's states; Boss starts Normal, and IsBossDead checks for Defeat.
 */
using UnityEngine;

public enum BossState
{
	Normal, Recovering, Defeat
}
