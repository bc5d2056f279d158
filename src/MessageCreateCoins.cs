using UnityEngine;

/// <summary>
/// Constructing one drops a coin at the given place and credits the amount.
/// </summary>
public class MessageCreateCoins {
	public MessageCreateCoins(float amount, Transform at)
	{
		Object.Instantiate(GameController.instance.coinPrefab, at.position, Quaternion.identity);
		GameController.instance.coins += amount;
	}
}
