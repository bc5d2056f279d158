using UnityEngine;

/// <summary>
/// Cycles its sprite through the collection's frames while isAnimating.
/// </summary>
public class GHSpriteAnimationScript : MonoBehaviour {
	public bool isAnimating;
	public float frameTime = 0.1f;
	private float frameTimer;
	
	void Update()
	{
		if (!isAnimating) return;
		frameTimer += Time.deltaTime;
		if (frameTimer >= frameTime)
		{
			frameTimer = 0;
			tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
			sprite.spriteId = (sprite.spriteId + 1) % sprite.Collection.spriteNames.Length;
		}
	}
}
