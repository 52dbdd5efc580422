/*
 * Holds only whether the wheel loader's arm is enabled, which starts out true.
 */
namespace VehicleDynamics
{
	public class WheelLoader: IWheelLoader
	{
		public bool ArmEnabled { get; set; } = true;
	}
}
