using UnityEngine;

namespace VehicleDynamics
{
	public class CollisionChecker: MonoBehaviour
	{
		// The mean normal of the contacts while touching something, zero once not
		public Vector3 CollisionDirection { get; private set; }

		private void OnCollisionStay(Collision collision)
		{
			var direction = Vector3.zero;
			foreach (var contact in collision.contacts)
				direction += contact.normal;
			CollisionDirection = direction / collision.contacts.Length;
		}

		private void OnCollisionExit(Collision collision)
		{
			CollisionDirection = Vector3.zero;
		}
	}
}
