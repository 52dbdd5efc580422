// Stand-in for Vehicle Physics Pro's ExcavatorLoaderControl (VPP is not served here): fields only, no physics.
using UnityEngine;

namespace VehiclePhysics.Specialized
{
	public class ExcavatorLoaderControl : MonoBehaviour
	{
		public Transform swingJoint;
		public Transform boomJoint;
		public Transform armJoint;
		public Transform frontBucketJoint;
		public Transform rearBucketJoint;

		public float swingInput;
		public float boomInput;
		public float armInput;
		public float frontBucketInput;
		public float rearBucketInput;

		public float swingInputGravity = 5f;
		public float boomInputGravity = 5f;
		public float armInputGravity = 5f;
		public float frontBucketInputGravity = 5f;
		public float rearBucketInputGravity = 5f;

		public float swingPosition;
		public float boomPosition;
		public float armPosition;
		public float frontBucketPosition;
		public float rearBucketPosition;
	}
}
