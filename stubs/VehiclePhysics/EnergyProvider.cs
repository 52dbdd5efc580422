// Stand-in for Vehicle Physics Pro's hydraulic EnergyProvider (VPP is not served here): set by whoever plays the physics.
namespace VehiclePhysics.Specialized
{
	public class EnergyProvider
	{
		public float maxEnergy = 100f;

		public float sensorDeliveredEnergy;
	}
}
