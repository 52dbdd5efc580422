/*
 * Forwards a blocked flag to the ignition controller, registering itself as the blocker, and calls
 * the controller only when the flag changes; SetVehicle must run first.
 */
using UnityEngine;

namespace VehicleDynamics
{
	public class IgnitionBlock: IIgnitionBlock, IVehicleReliant
	{
		private IIgnitionController ignitionController;

		private bool _isBlocked;

		public void SetVehicle(Vehicle vehicle)
		{
			ignitionController = vehicle.GetInteriorComponent<IIgnitionController>();
		}
		
		public void SetBlocked(bool isBlocked)
		{
			if (isBlocked != _isBlocked)
				ignitionController.SetBlocked( this, isBlocked);
			_isBlocked = isBlocked;
		}
	}
}
