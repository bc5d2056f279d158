/*
 * Four wound kinds; None comes first, so it is the default value.
 */
using UnityEngine;

public enum WoundType
{
	None, Blunt, Cut, Burn
}
