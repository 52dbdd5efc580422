/*
 * Control surface of an excavator arm: operator inputs for swing, boom, arm and bucket, readbacks
 * of those inputs, positions, local rotations and moving flags, plus aguilon mode and blocking by
 * a blocker object. Vehicle.Start creates an Excavator for a machine with an
 * ExcavatorLoaderControl on a non-tracked base.
 */
using UnityEngine;

namespace VehicleDynamics
{
	public interface IExcavator
	{
		bool AguilonMode { get; }
		bool Enabled { get; set; }
		void SetAguilonModeAlwaysActive(bool enable);
		void SetAguilonMode(bool _enable);
		void SetSwingInput(float input);
		void SetBoomInput(float input);
		void SetArmInput(float input);
		void SetBucketInput(float input);
		float GetSwingInput();
		float GetBoomInput();
		float GetArmInput();
		float GetBucketInput();
		float SwingPosition { get; }
		float BoomPosition { get; }
		float ArmPosition { get; }
		float BucketPosition { get; }
		Quaternion SwingLocalRotation { get; }
		Quaternion BoomLocalRotation { get; }
		Quaternion ArmLocalRotation { get; }
		Quaternion BucketLocalRotation { get; }
		bool IsSwingMoving();
		bool IsBoomMoving();
		bool IsArmMoving();
		bool IsBucketMoving();
		/// <summary>
		/// Vehicle.Update calls this once per frame through the interior lookup.
		/// </summary>
		void CheckCollisions();
		void SetBlocked(object blocker, bool blocked);
	}
}
