/*
 * Control surface of a tracked excavator-loader arm: swing, boom and arm inputs, separate front
 * and rear buckets, open and close pedal readbacks, a bucket-opening block, positions, local
 * rotations and moving flags. Vehicle.Start creates an ExcavatorLoader only for a tracked machine
 * that has an ExcavatorLoaderControl.
 */
using UnityEngine;

namespace VehicleDynamics
{
	public interface IExcavatorLoader
	{
		bool AguilonMode { get; }
		bool Enabled { get; set; }
		void SetAguilonModeAlwaysActive(bool enable);
		void SetAguilonMode(bool _enable);
		void SetBucketOpeningBlocked(bool blocked);
		void SetSwingInput(float input);
		void SetBoomInput(float input);
		void SetArmInput(float input);
		void SetRearBucketInput(float input);
		void SetFrontBucketInput(float input);
		float GetSwingInput();
		float GetBoomInput();
		float GetArmInput();
		float GetRearBucketInput();
		float GetFrontBucketInput();
		float GetOpenBucketPedal();
		float GetCloseBucketPedal();
		float SwingPosition { get; }
		float BoomPosition { get; }
		float ArmPosition { get; }
		float FrontBucketPosition { get; }
		float RearBucketPosition { get; }
		Quaternion SwingLocalRotation { get; }
		Quaternion BoomLocalRotation { get; }
		Quaternion ArmLocalRotation { get; }
		Quaternion FrontBucketLocalRotation { get; }
		Quaternion RearBucketLocalRotation { get; }
		bool IsSwingMoving();
		bool IsBoomMoving();
		bool IsArmMoving();
		bool IsBucketMoving();
		bool IsBucketOpening();
		/// <summary>
		/// Vehicle.Update calls this once per frame through the interior lookup.
		/// </summary>
		void CheckCollisions();
		void SetBlocked(object blocker, bool blocked);
	}
}
