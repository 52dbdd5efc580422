namespace VehicleDynamics
{
	public interface IWheelLoader
	{
		bool ArmEnabled { get; set; }
	}
}
