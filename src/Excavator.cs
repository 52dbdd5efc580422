/*
 * Feeds swing, boom, arm and bucket inputs into an ExcavatorLoaderControl. Each input is zeroed
 * while the engine isn't working, the excavator is disabled or any blocker is registered.
 * SetVehicle must run first, because it finds the control and the CollisionChecker children and
 * saves the original input gravities. CheckCollisions averages the checkers' contact directions
 * into collisionDirection. The Set*Input methods then refuse any movement that pushes against that
 * direction, for swing always and for boom, arm and bucket only in aguilon mode, and flag the
 * refused axis.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics.Specialized;

namespace VehicleDynamics
{
	public partial class Excavator: IExcavator, IVehicleReliant
	{
		private ExcavatorLoaderControl excavatorControl;
		
		private IEngine engine;

		/// <summary>
		/// Distinct objects currently blocking the controls; isBlocked is true exactly while this
		/// list is non-empty.
		/// </summary>
		private List<object> blockersList;
		
		/// <summary>
		/// Each flag is set when its Set*Input refused a movement because of a contact, and is read
		/// by the matching Is*Moving method.
		/// </summary>
		private bool AguilonActivatedInBucket;
		
		private bool AguilonActivatedInBoom;
		
		private bool AguilonActivatedInArm;
		
		private bool AguilonActivatedInSwing;

		private bool isBlocked;

		private float initialSwingGravityFactor;
		
		private float initialArmGravityFactor;
		
		private float initialBoomGravityFactor;
		
		private float initialFrontBucketGravityFactor;

		private bool isAguilonModeAlwaysActive;
		
		private CollisionChecker[] shovelColliders;

		/// <summary>
		/// Average contact direction from the last CheckCollisions, zero when nothing touches; each
		/// Set*Input converts it into its own joint's local space.
		/// </summary>
		private Vector3 collisionDirection;

		
		public bool AguilonMode { get; private set; }

		public void SetVehicle(Vehicle vehicle)
		{
			blockersList = new List<object>();
			excavatorControl = vehicle.VehicleBase.GetComponent<ExcavatorLoaderControl>();
			initialSwingGravityFactor = excavatorControl.swingInputGravity;
			initialArmGravityFactor = excavatorControl.armInputGravity;
			initialBoomGravityFactor = excavatorControl.boomInputGravity;
			initialFrontBucketGravityFactor = excavatorControl.frontBucketInputGravity;
			engine = vehicle.GetInteriorComponent<IEngine>();
			shovelColliders = vehicle.VehicleBase.GetComponentsInChildren<CollisionChecker>(true);
		}

		public void SetAguilonModeAlwaysActive(bool enable)
		{
			isAguilonModeAlwaysActive = enable;
		}

		/// <summary>
		/// Swing is checked against the x component in the swing joint's space whether or not
		/// aguilon mode is on. An input passes when its sign agrees with x or x is zero. With x at
		/// -0.4, input -1 goes through, but input 1 writes 0 and flags the swing.
		/// </summary>
		public void SetSwingInput(float input)
		{
			AguilonActivatedInSwing = false;
			var directionInSwingJoint = excavatorControl.swingJoint.transform.InverseTransformDirection(collisionDirection);
			if ((input > 0 && directionInSwingJoint.x >= 0 || input < 0 && directionInSwingJoint.x <= 0 || input == 0))
			{
				excavatorControl.swingInput = IsOn() && enabled && !isBlocked ? input : 0f;
			}
			else
			{
				excavatorControl.swingInput = 0f;
				AguilonActivatedInSwing = true;
			}
		}

		/// <summary>
		/// In aguilon mode the y component in the boom joint's space decides. With y at 0.3, a
		/// negative input is refused while a positive or zero one passes. Outside the mode only the
		/// engine, enabled and blocker gate applies.
		/// </summary>
		public void SetBoomInput(float input)
		{
			if (IsAguilonModeResolve())
			{
				AguilonActivatedInBoom = false;
				var directionInBoomJoint = excavatorControl.boomJoint.transform.InverseTransformDirection(collisionDirection);
				if ((input < 0f && directionInBoomJoint.y <= 0f || input > 0f && directionInBoomJoint.y >= 0f || input == 0f))
				{
					excavatorControl.boomInput = IsOn() && enabled && !isBlocked ? input : 0f;
				}
				else
				{
					excavatorControl.boomInput = 0f;
					AguilonActivatedInBoom = true;
				}
			}
			else
			{
				excavatorControl.boomInput = IsOn() && enabled && !isBlocked ? input : 0f;
			}
		}

		public void SetArmInput(float input)
		{
			if (IsAguilonModeResolve())
			{
				AguilonActivatedInArm = false;
				var directionInArmJoint = excavatorControl.armJoint.transform.InverseTransformDirection(collisionDirection);
				if ((input < 0f && directionInArmJoint.y <= 0f || input > 0f && directionInArmJoint.y >= 0f || input == 0f))
				{
					excavatorControl.armInput = IsOn() && enabled && !isBlocked ? input : 0f;
				}
				else
				{
					excavatorControl.armInput = 0f;
					AguilonActivatedInArm = true;
				}
			}
			else
			{
				excavatorControl.armInput = IsOn() && enabled && !isBlocked ? input : 0f;
			}
		}

		public void SetBucketInput(float input)
		{
			if (IsAguilonModeResolve())
			{
				AguilonActivatedInBucket = false;
				var directionInFrontBucketJoint = excavatorControl.frontBucketJoint.transform.InverseTransformDirection(collisionDirection);
				if ((input < 0f && directionInFrontBucketJoint.y <= 0f || input > 0f && directionInFrontBucketJoint.y >= 0f || input == 0f))
				{
					excavatorControl.frontBucketInput = IsOn() && enabled && !isBlocked ? input : 0f;
				}
				else
				{
					excavatorControl.frontBucketInput = 0f;
					AguilonActivatedInBucket = true;
				}
			}
			else
			{
				excavatorControl.frontBucketInput = IsOn() && enabled && !isBlocked ? input : 0f;
			}
		}

		public void SetAguilonMode(bool _enable)
		{
			AguilonMode = _enable;
		}

		public float GetSwingInput()
		{
			return excavatorControl.swingInput;
		}

		public float GetBoomInput()
		{
			return excavatorControl.boomInput;
		}

		public float GetArmInput()
		{
			return excavatorControl.armInput;
		}


		public float GetBucketInput()
		{
			return excavatorControl.frontBucketInput;
		}

		private bool IsOn()
		{
			return engine.IsWorking();
		}

		public float BoomPosition => excavatorControl.boomPosition;

		public float ArmPosition => excavatorControl.armPosition;

		public float BucketPosition => excavatorControl.frontBucketPosition;

		public float SwingPosition => excavatorControl.swingPosition;

		public Quaternion SwingLocalRotation => excavatorControl.swingJoint.transform.localRotation;

		public Quaternion BoomLocalRotation => excavatorControl.boomJoint.transform.localRotation;
		
		public Quaternion ArmLocalRotation => excavatorControl.armJoint.transform.localRotation;

		public Quaternion BucketLocalRotation => excavatorControl.frontBucketJoint.transform.localRotation;

		/// <summary>
		/// Inputs under 0.05 in magnitude count as still; the flag keeps reporting motion while a
		/// contact holds the boom in place.
		/// </summary>
		public bool IsBoomMoving()
		{
			return Math.Abs(excavatorControl.boomInput) >= 0.05f || AguilonActivatedInBoom;
		}

		public bool IsArmMoving()
		{
			return Math.Abs(excavatorControl.armInput) >= 0.05f || AguilonActivatedInArm;
		}

		public bool IsSwingMoving()
		{
			return Math.Abs(excavatorControl.swingInput) >= 0.05f || AguilonActivatedInSwing;
		}

		public bool IsBucketMoving()
		{
			return Math.Abs(excavatorControl.frontBucketInput) >= 0.05f || AguilonActivatedInBucket  ;
		}

		/// <summary>
		/// isAguilonModeAlwaysActive overrides AguilonMode, so SetAguilonMode(false) has no effect
		/// while it is set.
		/// </summary>
		private bool IsAguilonModeResolve()
		{
			if (isAguilonModeAlwaysActive)
				return true;
			return AguilonMode;
		}

		/// <summary>
		/// When false, every Set*Input writes 0 without changing the blocker list; BackhoeLoader
		/// uses this to switch the back arm on and off.
		/// </summary>
		private bool enabled = true;

		private float _minDisplacement = 0.01f;

		public bool Enabled
		{
			get => enabled;
			set => enabled = value;
		}
		
		
		/// <summary>
		/// Writes 100 to all four input gravities while enable is true, and the values saved in
		/// SetVehicle otherwise.
		/// </summary>
		private void CollisionFriction(bool enable)
		{
			excavatorControl.swingInputGravity = enable ? 100f : initialSwingGravityFactor;
			excavatorControl.armInputGravity = enable ? 100f : initialArmGravityFactor;
			excavatorControl.boomInputGravity = enable ? 100f : initialBoomGravityFactor;
			excavatorControl.frontBucketInputGravity = enable ? 100f : initialFrontBucketGravityFactor;
		}

		/// <summary>
		/// Only non-zero directions are counted, and zero ones add nothing to the sum, so the
		/// result is the mean of the non-zero ones: (0,1,0) and (0,0,1) plus one zero give
		/// (0,0.5,0.5). Two opposite contacts cancel to zero and count as no contact.
		/// </summary>
		public void CheckCollisions()
		{
			collisionDirection = Vector3.zero;
			var colliders = 0;
			for (var i = 0; i < shovelColliders.Length; i++)
			{
				if (shovelColliders[i].CollisionDirection != Vector3.zero)
					colliders++;
				collisionDirection += shovelColliders[i].CollisionDirection;
			}
			if (colliders > 0f)
				collisionDirection /= colliders;
			
			CollisionFriction(collisionDirection != Vector3.zero);
		}
		
		/// <summary>
		/// Adding a blocker twice or removing an unknown one changes nothing. With blockers A and
		/// B, releasing A keeps the controls blocked until B is released too.
		/// </summary>
		public void SetBlocked(object blocker, bool blocked)
		{
			if (blocked)
			{
				if (!blockersList.Contains(blocker))
					blockersList.Add(blocker);
			}
			else
			{
				if (blockersList.Contains(blocker))
					blockersList.Remove(blocker);
			}
			if (isBlocked != blockersList.Count > 0)
				isBlocked = blockersList.Count > 0;
		}
	}
}
