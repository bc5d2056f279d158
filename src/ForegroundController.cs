using UnityEngine;
using System.Collections;

public class ForegroundController : MonoBehaviour {
	public GameObject brightLight;
	
	/// <summary>
	/// Fades the bright light in to alpha, holds it, and fades it out again.
	/// </summary>
	public void ShowBrightLight(float alpha, float fadeIn, float hold, float fadeOut)
	{
		StartCoroutine(FlashBrightLight(alpha, fadeIn, hold, fadeOut));
	}
	
	IEnumerator FlashBrightLight(float alpha, float fadeIn, float hold, float fadeOut)
	{
		GameController.instance.ghTool.FadeTo(brightLight, alpha, fadeIn);
		yield return new WaitForSeconds(fadeIn + hold);
		GameController.instance.ghTool.FadeTo(brightLight, 0f, fadeOut);
	}
}
