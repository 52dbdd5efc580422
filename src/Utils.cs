using VehiclePhysics;

namespace VehicleDynamics
{
	public static class Utils
	{
		public static bool IsEngineWorking(VehicleBase vehicleBase)
		{
			return vehicleBase.data.Get(Channel.Vehicle, VehicleData.EngineWorking) != 0;
		}

		// A float to the data bus's int
		public static int Float2OBDII(float value, float scale)
		{
			return (int)(value * scale);
		}
	}
}
