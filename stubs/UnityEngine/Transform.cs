// Stand-in for the engine's Transform (not the engine's code): world values follow the parent's position,
// rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		Quaternion local = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get { return local; } set { local = value.Normalized(); } }

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, which also keeps the world scale when the parent changes, this stub
			// restores only position and rotation, so localScale stays as it was and the world
			// scale follows the new parent.
			set
			{
				// The world position and rotation stay as they were.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform) parentTransform.children.Remove(this); else Host.roots.Remove(gameObject);
				parentTransform = value;
				if (value) value.children.Add(this); else Host.roots.Add(gameObject);
				position = p;
				rotation = r;
			}
		}

		internal void Adopt(Transform child) { child.parentTransform = this; children.Add(child); }

		Vector3 TransformPoint(Vector3 v)
		{
			Vector3 p = local * Vector3.Scale(localScale, v) + localPosition;
			return parentTransform ? parentTransform.TransformPoint(p) : p;
		}

		Vector3 InverseTransformPoint(Vector3 v)
		{
			if (parentTransform) v = parentTransform.InverseTransformPoint(v);
			v = Quaternion.Inverse(local) * (v - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * local : local; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		// A name or a path of names below this transform.
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(float x, float y, float z) { localRotation = local * Quaternion.Euler(x, y, z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
