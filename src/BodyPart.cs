/*
 * Marks which of four kinds of boss part an object is.
 */
using UnityEngine;

public class BodyPart : MonoBehaviour {
	public enum TYPES {
		HEAD, BODY, HAND, FOOT
	}
	
	public TYPES bodyPartType;
}
