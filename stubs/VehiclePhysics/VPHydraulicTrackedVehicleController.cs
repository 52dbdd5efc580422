// Stand-in for Vehicle Physics Pro's hydraulic tracked vehicle (VPP is not served here): inputs and fields, no physics.
namespace VehiclePhysics.Specialized
{
	public class VPHydraulicTrackedVehicleController : VehicleBase
	{
		public float leftTrackInput;

		public float rightTrackInput;

		public float fastIdleRpm;

		public EnergyProvider energyProvider = new EnergyProvider();

		public override object GetInternalObject(System.Type type)
		{
			return type.IsInstanceOfType(energyProvider) ? energyProvider : base.GetInternalObject(type);
		}
	}
}
