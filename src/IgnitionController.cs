/*
 * Keeps the operator's key position and a set of blockers, and writes the key to the VehicleBase's
 * data bus. While any blocker is held, Ignite goes to the bus as On but KeyStatus still records
 * Ignite, so removing the last blocker sends Ignite again.
 */
using System.Collections.Generic;
using VehiclePhysics;

namespace VehicleDynamics
{
	public class IgnitionController: IIgnitionController, IVehiclePhysicsReliant
	{
		private VehicleBase vehicleBase;

		/// <summary>
		/// A set, so adding the same blocker twice counts once and a single Remove clears it.
		/// </summary>
		private readonly HashSet<object> blockers = new HashSet<object>();

		public IgnitionState KeyStatus { get; private set; }

		public bool IsBlocked => blockers.Count > 0;

		/// <summary>
		/// Must run before SetKeyStatus or SetBlocked, since both write through vehicleBase.
		/// </summary>
		public void SetVehiclePhysics(VehicleBase vehiclebase)
		{
			vehicleBase = vehiclebase;
		}

		// While blocked, Ignite is held back as On
		public void SetKeyStatus(IgnitionState keyStatus)
		{
			KeyStatus = keyStatus;
			var key = IsBlocked && keyStatus == IgnitionState.Ignite ? IgnitionState.On : keyStatus;
			vehicleBase.data.Set(Channel.Input, InputData.Key, (int)key);
		}

		public void SetBlocked(object blocker, bool isBlocked)
		{
			if (isBlocked)
				blockers.Add(blocker);
			else
				blockers.Remove(blocker);
			// Sends the stored key again so the bus follows the new block state without waiting
			// for a key change.
			SetKeyStatus(KeyStatus);
		}
	}
}
