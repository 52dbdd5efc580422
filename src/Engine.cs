/*
 * Reads engine state from the VehicleBase's data bus; SetVehiclePhysics must run first, since
 * every member dereferences vehicleBase.
 */
using VehiclePhysics;

namespace VehicleDynamics
{
	public class Engine: IEngine, IVehiclePhysicsReliant
	{
		private VehicleBase vehicleBase;

		public void SetVehiclePhysics(VehicleBase vehiclebase)
		{
			vehicleBase = vehiclebase;
		}

		public bool IsWorking()
		{
			return Utils.IsEngineWorking(vehicleBase);
		}

		public float Rpm()
		{
			// The bus holds rpm times 1000, as Float2OBDII(rpm, 1000f) writes it, so dividing by
			// 1000 gives rpm back.
			return vehicleBase.data.Get(Channel.Vehicle, VehicleData.EngineRpm) / 1000f;
		}

		public float IdleRpm => vehicleBase.idleRpm;

		public float MaxRpm => vehicleBase.maxRpm;
	}
}
