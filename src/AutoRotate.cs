using UnityEngine;

/// <summary>
/// Turns its object about z at rotateSpeedZ degrees a second while RotateFlag is set.
/// </summary>
public class AutoRotate : MonoBehaviour {
	public bool RotateFlag;
	public float rotateSpeedZ;
	
	void Update()
	{
		if (RotateFlag)
			transform.Rotate(0, 0, rotateSpeedZ * Time.deltaTime);
	}
}
