/*
 * Started once from Start, a coroutine plays the clip every repeateGap seconds while the object is
 * active, either at its position or without one.
 */
using UnityEngine;
using System.Collections;

public class AudioRepeat : MonoBehaviour {
	public AudioClip repeatSound;
	public bool playAtTransform;
	public float volume = 1.0f;
	public float repeateGap = 0.4f;
	public bool isEnabled = true;
	
	IEnumerator PlaySound()
	{
		while(gameObject.active)
		{
			// Clearing isEnabled only mutes the sound; the loop and its timing keep running.
			if(isEnabled)
			{
				if(playAtTransform)
				{
					GHUtility.PlaySound(repeatSound, transform.position, volume);
				}
				else
				{	
					GHUtility.PlaySound(repeatSound, volume);
				}
			}
			yield return new WaitForSeconds(repeateGap);
		}
		yield return null;
	}

	void Start()
	{
		StartCoroutine(PlaySound());
	}
	// Update is called once per frame
	void Update () {

	}
}
