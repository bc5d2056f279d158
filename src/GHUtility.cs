using UnityEngine;
using System.Collections;

/// <summary>
/// The utility tool on the play scene's controller: sounds, tweens, sprite colours and screen to world
/// positions.
/// </summary>
public class GHUtility : MonoBehaviour {
	/// <summary>
	/// Indexed by Sound, which is why Sound's numbers must not move.
	/// </summary>
	public AudioClip[] sounds = new AudioClip[0];
	
	public static void PlaySound(Sound sound)
	{
		PlaySound(GameController.instance.ghTool.sounds[(int)sound]);
	}
	
	public static void PlaySound(AudioClip clip)
	{
		PlaySound(clip, 1f);
	}
	
	public static void PlaySound(AudioClip clip, float volume)
	{
		PlaySound(clip, Camera.main.transform.position, volume);
	}
	
	public static void PlaySound(AudioClip clip, Vector3 position)
	{
		PlaySound(clip, position, 1f);
	}
	
	public static void PlaySound(AudioClip clip, Vector3 position, float volume)
	{
		if (clip != null)
			AudioSource.PlayClipAtPoint(clip, position, volume);
	}
	
	/// <summary>
	/// One clip at random; none when the array is empty.
	/// </summary>
	public static void PlaySound(AudioClip[] clips, Vector3 position)
	{
		if (clips.Length > 0)
			PlaySound(clips[Random.Range(0, clips.Length)], position);
	}
	
	public static void MoveTo(GameObject go, Vector3 target, float time)
	{
		Transform t = go.transform;
		Vector3 from = t.localPosition;
		Tween(time, f => { if (t) t.localPosition = Vector3.Lerp(from, target, f); });
	}
	
	public static void ScaleTo(GameObject go, Vector3 target, float time)
	{
		Transform t = go.transform;
		Vector3 from = t.localScale;
		Tween(time, f => { if (t) t.localScale = Vector3.Lerp(from, target, f); });
	}
	
	public static void RotateTo(GameObject go, Vector3 target, float time)
	{
		Transform t = go.transform;
		Vector3 from = t.localRotation.eulerAngles;
		Tween(time, f => { if (t) t.localRotation = Quaternion.Euler(Vector3.Lerp(from, target, f)); });
	}
	
	// The fade last started on each sprite; an older fade stops writing once it is replaced.
	System.Collections.Generic.Dictionary<tk2dBaseSprite, object> fades = new System.Collections.Generic.Dictionary<tk2dBaseSprite, object>();
	
	/// <summary>
	/// Sets the sprite's alpha, at once when time is 0, in place of any fade still running on it.
	/// </summary>
	public void FadeTo(GameObject go, float alpha, float time)
	{
		tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
		float from = sprite.color.a;
		object fade = fades[sprite] = new object();
		Tween(time, f => { if (fades[sprite] == fade) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, from + (alpha - from) * f); });
	}
	
	public void setNewColor(tk2dBaseSprite sprite, Color color)
	{
		sprite.color = color;
	}
	
	public Vector3 GetWorldPos(Vector3 screenPosition)
	{
		return Camera.main.ScreenToWorldPoint(screenPosition);
	}
	
	/// <summary>
	/// Steps from 0 once a frame until time has passed, and always ends on exactly 1.
	/// </summary>
	static void Tween(float time, System.Action<float> step)
	{
		GameController.instance.ghTool.StartCoroutine(RunTween(time, step));
	}
	
	static IEnumerator RunTween(float time, System.Action<float> step)
	{
		for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime)
		{
			step(elapsed / time);
			yield return null;
		}
		step(1f);
	}
}
