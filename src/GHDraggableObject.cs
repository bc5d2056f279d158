using UnityEngine;

/// <summary>
/// Marks an object the player can drag; the touch input sets isBeingDragged.
/// </summary>
public class GHDraggableObject : MonoBehaviour {
	public bool isBeingDragged;
}
