// Stand-in for Unity's Transform (Unity is not served here): position and rotation through the parents, no scale.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// SetParent keeps localPosition here, unlike Unity, which by default keeps the world position
	/// instead.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get; private set; }

		public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;

		public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return InverseTransformDirection(point - position);
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}
	}
}
