/*
 * Key position and blocking; IgnitionController writes the key to the data bus.
 */
namespace VehicleDynamics
{
	public interface IIgnitionController
	{
		IgnitionState KeyStatus { get; }
		bool IsBlocked { get; }
		void SetKeyStatus(IgnitionState keyStatus);
		void SetBlocked(object blocker, bool isBlocked);
	}
}
