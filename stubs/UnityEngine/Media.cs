// Stand-in for the engine's sound, camera, particle and asset types (not the engine's code). There is no
// sound device: each sound played goes into a record that the host reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// A named blank clip, as the host loads it.
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public static readonly List<(AudioClip clip, Vector3 position, float volume)> played = new List<(AudioClip, Vector3, float)>();

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { played.Add((clip, position, volume)); }
	}

	public class ParticleEmitter : Component
	{
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Objects())
					if (go.tag == "MainCamera" && go.GetComponent<Camera>()) return go.GetComponent<Camera>();
				return null;
			}
		}

		// Orthographic: the screen's height spans twice orthographicSize.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public struct Rect { }
	public enum TouchScreenKeyboardType { Default }
}
