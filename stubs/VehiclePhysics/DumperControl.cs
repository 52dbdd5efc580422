// Stand-in for Vehicle Physics Pro's DumperControl (VPP is not served here): fields only, no physics.
using UnityEngine;

namespace VehiclePhysics.Specialized
{
	public class DumperControl : MonoBehaviour
	{
		public Transform dumpBodyJoint;

		public float input;

		public float rate = 0.2f;

		public float position;
	}
}
