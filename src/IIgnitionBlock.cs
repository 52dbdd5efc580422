/*
 * Blocks or unblocks ignition with a single flag, unlike IIgnitionController.SetBlocked, which
 * takes a blocker.
 */
namespace VehicleDynamics
{
	public interface IIgnitionBlock
	{
		void SetBlocked(bool isBlocked);
	}
}
